/*
 * Tests of single game rules, each called directly or set up in a short round: the run speed cap,
 * time scale fades, level completion, high score saving, ignored taps, and the fallback for an
 * unknown saved skin. Several tests change a value between the scene load and the round to show
 * which copy of that value the game reads.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class RuleTests : GameTest
{
    [Fact]
    public void RunSpeedCapsVelocityOnly()
    {
        LoadScene();
        var movement = CharacterMain.Instance.MovementController;
        movement.IncreaseRunSpeed(3f);
        // From a stored speed of 3, adding 3 gives a velocity of 6. The second +3 stores 9, but
        // the velocity stops at 8.
        Assert.Equal(6f, movement.Rigidbody.velocity.y);
        movement.IncreaseRunSpeed(3f);
        Assert.Equal(8f, movement.Rigidbody.velocity.y);
        // 9 stored, so 7 after going down 2
        movement.IncreaseRunSpeed(-2f);
        Assert.Equal(7f, movement.Rigidbody.velocity.y);
    }

    [Fact]
    public void TimeScaleFadeStepsAndStops()
    {
        LoadScene();
        var game = GameManager.Instance;
        game.SetTimeScale(0.5f, true);
        // The first step of 1/60 is taken at once, inside the call. Reaching 0.5 takes 30 steps,
        // so 40 frames are enough; the fade to 0 needs another 30 steps and the fade back to 1
        // needs 60 steps within 70 frames.
        Assert.Equal(1f - 1f / 60f, Time.timeScale, 4);
        Frames(1);
        // each step takes one real frame, whatever the scale, and the last stops on the target
        Assert.Equal(1f - 2f / 60f, Time.timeScale, 4);
        Frames(40);
        Assert.Equal(0.5f, Time.timeScale);

        game.SetTimeScale(0f, true);
        Frames(40);
        Assert.Equal(0f, Time.timeScale);
        game.SetTimeScale(1f, true);
        Frames(70);
        Assert.Equal(1f, Time.timeScale);

        game.SetTimeScale(0.1f, true);
        Frames(5);
        // Setting the scale without a fade stops the fade toward 0.1 that is still running;
        // otherwise that fade would pull the scale below 1 again during the next 5 frames.
        game.SetTimeScale(1f);
        Frames(5);
        Assert.Equal(1f, Time.timeScale);
    }

    [Fact]
    public void LevelCompletedEndsRoundWithoutSaving()
    {
        LoadScene();
        StartRound();
        Frames(30);
        GameManager.Instance.LevelCompleted();
        Frames(2);
        float y = CharacterMain.Instance.transform.position.y;
        Frames(30);
        // After completion the character stays at the same height for 30 frames and keeps its run
        // clip instead of the KO clip. No LastScore key is written.
        Assert.Equal(y, CharacterMain.Instance.transform.position.y);
        Assert.Equal(GameStateEnum.Completed, State());
        Assert.True(Shows("button RestartButton"));
        Assert.Equal("Ninja_Run", CharacterMain.Instance.Animator.MainAnimator.CurrentClip.name);
        Assert.False(PlayerPrefs.HasKey("LastScore"));
    }

    [Fact]
    public void HighScoreTieWritesNothing()
    {
        PlayerPrefs.SetInt("TutorialPassed", 1);
        PlayerPrefs.SetInt("HighScore", 1);
        LoadScene();
        // The high score of 1 was read at load, and the saved value is then lowered to 0. A score
        // of 1 only ties the loaded value, so nothing is written and 0 stays, while LastScore is
        // still saved.
        PlayerPrefs.SetInt("HighScore", 0);
        LoseRoundScoringOne();
        Assert.Equal(0, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("LastScore"));
    }

    [Fact]
    public void TapOutsideRoundIsIgnored()
    {
        LoadScene();
        StartRound();
        FramesUntil(() => LivingEnemies() > 0);
        Click("PauseButton");
        var chain = CharacterMain.Instance.ChainController.ChainList;
        // A tap during the pause adds nothing to the chain; the same tap after BackButton adds one
        // link.
        Assert.True(GameScreen.Tap());
        Assert.Empty(chain);

        Frames(1);
        Click("BackButton");
        Assert.True(GameScreen.Tap());
        Assert.Single(chain);
    }

    [Fact]
    public void UnknownSavedSkinFallsBackToDefault()
    {
        SceneManager.RegisterScene(SceneBuilder.SCENE_NAME, () =>
        {
            SceneBuilder.Build();
            Object.FindObjectsOfType<CharacterSkinManager>()[0].DefaultCharacterSkin = "Samurai";
        });
        // The saved skin name is not one of the skins, so the scene's default of Samurai is used
        // and written back. Samurai is not the first skin, so PrevButton is not dimmed, and Shogun
        // comes after it.
        PlayerPrefs.SetString("ActiveSkin", "Ronin");
        SceneManager.LoadScene(0);
        Frames(3);
        Assert.True(Shows("image Content/Samurai"));
        Assert.False(Shows("image PrevButton/DeactiveButton"));
        Assert.Equal("Samurai", PlayerPrefs.GetString("ActiveSkin"));
        Click("NextButton");
        Assert.True(Shows("image Content/Shogun"));
    }
}
