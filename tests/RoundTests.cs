/*
 * Tests of a round from the play button to its end: the in-game interface, enemies appearing,
 * tapping enemies into a chain that scores and pays coins, pausing, losing, and restarting back to
 * the menu. Most tests save TutorialPassed first, so the tutorial window does not freeze time in
 * the middle of the round. LoseRoundScoringOne from the base class gives the rounds that end with
 * a score of one.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
    [Fact]
    public void PlayOpensRoundAndEnemiesCome()
    {
        LoadScene();
        StartRound();
        Assert.True(Shows("text ScoreText: 0"));
        Assert.True(Shows("button PauseButton"));
        Assert.False(Shows("button PlayButton"));
        Assert.Equal(GameStateEnum.Continue, State());
        FramesUntil(() => LivingEnemies() > 0, 90);
        var enemy = Object.FindObjectsOfType<EnemyBase>()[0];
        // Enemies appear above the character, so they come toward it from the height the run is
        // heading to.
        Assert.True(enemy.transform.position.y > CharacterMain.Instance.transform.position.y);
    }

    [Fact]
    public void ChainScoresStreakAndCoins()
    {
        PlayerPrefs.SetInt("TutorialPassed", 1);
        LoadScene();
        StartRound();
        // The test waits for exactly three living enemies so that each of the three taps adds one
        // link to the chain.
        FramesUntil(() => LivingEnemies() == 3);
        for (int i = 0; i < 3; i++)
            Assert.True(GameScreen.Tap());
        var chain = CharacterMain.Instance.ChainController.ChainList;
        Assert.Equal(3, chain.Count);

        FramesUntil(() => ScoreManager.Instance.Score > 0);
        Assert.True(Shows("text ScoreText: 1"));
        FramesUntil(() => chain.Count == 0);
        // The score is 1 after the first kill and 6 once the chain has emptied, so the two later
        // links are worth more than one point each. The three coins are saved to PlayerPrefs as
        // well as held in CoinManager.
        Assert.True(Shows("text ScoreText: 6"));
        Assert.Equal(GameStateEnum.Continue, State());
        Assert.Equal(3, CoinManager.Instance.TotalCoins);
        Assert.Equal(3, PlayerPrefs.GetInt("TotalCoins"));
    }

    [Fact]
    public void PauseBackAndHome()
    {
        LoadScene();
        StartRound();
        Click("PauseButton");
        Assert.Equal(GameStateEnum.Pause, State());
        Assert.True(Time.timeScale < 0.001f);
        Assert.True(Shows("button BackButton") && Shows("button HomeButton"));

        Frames(1);
        Click("BackButton");
        Assert.Equal(GameStateEnum.Continue, State());
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Shows("button BackButton"));

        var game = GameManager.Instance;
        Click("PauseButton");
        Frames(1);
        Click("HomeButton");
        // HomeButton reloads the scene, so a different GameManager instance is found. The menu
        // needs two more frames before its play button shows.
        Assert.NotSame(game, GameManager.Instance);
        Frames(2);
        Assert.True(Shows("button PlayButton"));
        Assert.False(Shows("button PauseButton"));
    }

    [Fact]
    public void EnemyReachingCharacterEndsRound()
    {
        PlayerPrefs.SetInt("TutorialPassed", 1);
        LoadScene();
        LoseRoundScoringOne();
        // Losing switches the character to the KO clip, and the end screen's label shows the score
        // of 1. That score is saved both as the new high score and as the last score.
        Assert.Equal("Ninja_KO", CharacterMain.Instance.Animator.MainAnimator.CurrentClip.name);
        Assert.True(Shows("text ScoreText: 得分: 1"));
        Assert.Equal(1, PlayerPrefs.GetInt("HighScore"));
        Assert.Equal(1, PlayerPrefs.GetInt("LastScore"));
    }

    [Fact]
    public void RestartReloadsToMenuWithNewScores()
    {
        PlayerPrefs.SetInt("TutorialPassed", 1);
        LoadScene();
        LoseRoundScoringOne();
        var game = GameManager.Instance;
        Frames(1);
        Click("RestartButton");
        // The loading window opens on the same frame as the click. The new scene and its menu,
        // showing the saved scores, are there three frames later.
        Assert.True(GeneralWindowController.Instance.GetWindow<LoadingUI>().gameObject.activeInHierarchy);
        Frames(3);
        Assert.NotSame(game, GameManager.Instance);
        Assert.True(Shows("text HighestScoreLabel: 最高分: 1"));
        Assert.True(Shows("text LastScoreLabel: 最终得分: 1"));
    }
}
