/*
 * Base class for the xunit tests, which drive the game's scene one frame at a time through Engine
 * and read what is on screen through GameScreen. The constructor and Dispose both unload the
 * scene, and the constructor also clears PlayerPrefs and resets Time.timeScale to 1, so no test
 * sees another test's world, saves or time scale. Parallel runs are disabled for the whole
 * assembly because that state is shared by every test. A typical test calls LoadScene, clicks or
 * taps, then either runs a fixed number of frames or polls a condition with FramesUntil.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts from cleared PlayerPrefs and leaves no scene behind.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        Engine.UnloadScene();
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
    }

    public void Dispose()
    {
        Engine.UnloadScene();
    }

    /// <summary>
    /// Loads the start's scene and runs the frames until the main menu is open.
    /// </summary>
    protected static void LoadScene()
    {
        SceneBuilder.Register();
        SceneManager.LoadScene(0);
        Engine.RunFrames(3);
    }

    protected static void Frames(int count)
    {
        Engine.RunFrames(count);
    }

    protected static void Click(string name)
    {
        Assert.True(GameScreen.Click(name), "no visible button " + name);
    }

    protected static void FramesUntil(Func<bool> done, int max = 600)
    {
        // The condition is checked before each frame, so at most max frames run and none run if it
        // already holds; the assertion after the loop checks the condition once more.
        for (int i = 0; i < max && !done(); i++)
            Frames(1);
        Assert.True(done(), "not reached in " + max + " frames");
    }

    protected static bool Shows(string line)
    {
        return GameScreen.Show().Contains(line);
    }

    protected static GameStateEnum State()
    {
        return GameManager.Instance.CurGameState;
    }

    protected static int LivingEnemies()
    {
        return UnityEngine.Object.FindObjectsOfType<EnemyBase>().Count(e => !e.IsDestructed());
    }

    protected static void StartRound()
    {
        Click("PlayButton");
        Frames(1);
    }

    protected static void LoseRoundScoringOne()
    {
        StartRound();
        // The single tap comes once the first enemy is alive. The round then runs until enemies
        // end it, so the score stays at one.
        FramesUntil(() => LivingEnemies() > 0);
        Assert.True(GameScreen.Tap());
        FramesUntil(() => State() == GameStateEnum.GameOver);
    }
}
