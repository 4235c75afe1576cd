using UnityEngine;

/// <summary>
/// Holds the kill streak. It grows by one before each slash kill and is reset when a chain ends or
/// a new game starts, so a chain of three scores 1 + 2 + 3 = 6.
/// </summary>
public class ComboManager : MonoBehaviour
{
    #region SINGLETON

    private static ComboManager _instance;

    public static ComboManager Instance
    {
        get { return _instance; }
    }

    #endregion


    #region PROPERTIES

    public int StreakCount { get; private set; }

    #endregion


    #region MONOBEHAVIOURS

    private void Awake()
    {
        _instance = this;
    }

    private void OnDestroy()
    {
        _instance = null;
    }

    #endregion


    #region STREAK

    public void IncreaseStreak()
    {
        StreakCount++;
    }

    public void ResetStreak()
    {
        StreakCount = 0;
    }

    #endregion
}
