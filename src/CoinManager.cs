/*
 * Keeps a lifetime coin total in PlayerPrefs. Awake loads the total and subscribes to
 * EnemyBase.OnEnemyKilled; each kill then adds one and saves at once, and OnDestroy unsubscribes.
 * Instance is the last copy to wake, and it is cleared when any copy is destroyed.
 */
using UnityEngine;

/// <summary>
/// Counts the coins earned over all games: one per enemy killed.
/// </summary>
public class CoinManager : MonoBehaviour
{
    #region SINGLETON

    private static CoinManager _instance;

    public static CoinManager Instance
    {
        get { return _instance; }
    }

    #endregion

    #region CONSTANTS
    private const string TOTAL_COINS = "TotalCoins";
    #endregion

    #region PROPERTIES

    public int TotalCoins { get; private set; }

    #endregion

    #region MONOBEHAVIOURS

    private void Awake()
    {
        _instance = this;

        // The total is 0 on a first run, when nothing has been saved yet.
        TotalCoins = PlayerPrefs.GetInt(TOTAL_COINS, 0);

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
    }

    private void FinishListeningEvents()
    {
        EnemyBase.OnEnemyKilled -= OnEnemyKilled;
    }

    #endregion

    private void OnEnemyKilled(EnemyBase enemy, DamageType damageType)
    {
        // The damage type is ignored, so every kill pays the same.
        TotalCoins++;

        PlayerPrefs.SetInt(TOTAL_COINS, TotalCoins);
        PlayerPrefs.Save();
    }
}
