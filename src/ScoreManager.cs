/*
 * Holds the current run's score plus the saved last and high scores, which are read from
 * PlayerPrefs in Awake. Each enemy kill adds ComboManager's current streak count to the score and
 * notifies OnScoreUpdated listeners. On game over, the high score is updated if it was beaten, and
 * the last score is saved.
 */
using System;
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
    #region SINGLETON

    private static ScoreManager _instance;

    public static ScoreManager Instance
    {
        get { return _instance; }
    }

    #endregion


    #region CONSTANTS
    private const string LAST_SCORE = "LastScore";
    private const string HIGH_SCORE = "HighScore";
    #endregion

    #region PROPERTIES

    /// <summary>
    /// Score is only ever increased here; it starts at 0 with each new instance.
    /// </summary>
    public int Score { get; private set; }
    public int LastScore { get; private set; }
    public int HighScore { get; private set; }



    #endregion


    #region EVENTS

    /// <summary>
    /// Static event; listeners receive the new total score after each kill.
    /// </summary>
    public static Action<int> OnScoreUpdated;

    private void FireOnScoreUpdated()
    {
        if (OnScoreUpdated != null)
        {
            OnScoreUpdated(Score);
        }
    }


    #endregion


    #region MONOBEHAVIOURS

    private void Awake()
    {
        _instance = this;

        LoadScores();

        StartListeningEvents();
    }

    private void OnDestroy()
    {
        _instance = null;

        FinishListeningEvents();
    }


    #endregion


    #region EVENTS
    private void StartListeningEvents()
    {
        EnemyBase.OnEnemyKilled += OnEnemyKilled;
        GameManager.OnGameOver += OnGameOver;
    }

    private void FinishListeningEvents()
    {
        EnemyBase.OnEnemyKilled -= OnEnemyKilled;
        GameManager.OnGameOver -= OnGameOver;
    }
    #endregion


    #region SAVING SCORES

    private void LoadScores()
    {
        // Missing keys default to 0, so a first run shows zero for both scores.
        LastScore = PlayerPrefs.GetInt(LAST_SCORE, 0);

        HighScore = PlayerPrefs.GetInt(HIGH_SCORE, 0);    
    }
    #endregion


    private void OnEnemyKilled(EnemyBase enemy, DamageType damageType)
    {
        // Points per kill equal the current streak: kills at streaks 1, 2 and 3 add 1 + 2 + 3 = 6.
        Score += ComboManager.Instance.StreakCount;

        FireOnScoreUpdated();
    }

    private void OnGameOver()
    {
        // The high score is checked before the last score is overwritten; the two steps are
        // independent of each other.
        CheckHighScore();

        SaveLastScore();
    }


    #region HIGH SCORE

    private void CheckHighScore()
    {
        // The comparison is strictly greater, so tying the high score writes nothing.
        if (Score > HighScore)
        {
            HighScore = Score;

            PlayerPrefs.SetInt(HIGH_SCORE, Score);
        }
    }

    #endregion


    #region LAST SCORE

    private void SaveLastScore()
    {
        LastScore = Score;

        PlayerPrefs.SetInt(LAST_SCORE, Score);
    }

    #endregion




}
