/*
 * Tracks whether the tutorial has been seen, persisted as the presence of a PlayerPrefs key. When
 * a game starts and the tutorial has not been passed, it waits three seconds and then opens the
 * tutorial window. HowToPlayUI calls OnTutorialPassed when that window closes, which sets the flag
 * and saves the key.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TutorialManager : MonoBehaviour
{
    #region SINGLETON

    private static TutorialManager _instance;

    public static TutorialManager Instance
    {
        get { return _instance; }
    }

    #endregion


    #region CONSTANTS
    private const string TUTORIAL_PASSED = "TutorialPassed";

    private const int WAIT_BEFORE_TUTORIAL_DURATION = 3;
    #endregion

    #region PROPERTIES

    public bool IsTutorialPassed { get; private set; }

    #endregion

    #region MONOBEHAVIOURS

    private void Awake()
    {
        _instance = this;

        StartListeningEvents();

        CheckPassedTutorial();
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
        GameManager.OnGameStarted += OnGameStarted;
    }

    private void FinishListeningEvents()
    {
        GameManager.OnGameStarted -= OnGameStarted;
    }

    #endregion


    private void CheckPassedTutorial()
    {
        // Only the presence of the key matters; its stored value is ignored.
        if (PlayerPrefs.HasKey(TUTORIAL_PASSED))
        {
            IsTutorialPassed = true;
        }

    }

    private void OnGameStarted()
    {
        // Once the tutorial is passed, in this session or a saved earlier one, later game starts
        // skip it.
        if (IsTutorialPassed)
        {
            return;
        }

        StartTutorialProgress();
    }

    #region TUTORIAL PROGRESS

    private void StartTutorialProgress()
    {
        // The coroutine runs on this component, so destroying it or deactivating its GameObject
        // before the delay ends stops the window from opening.
        StartCoroutine(TutorialProgress());
    }

    IEnumerator TutorialProgress()
    {
        // WaitForSeconds counts scaled time, so any change to the time scale stretches or shortens
        // this delay.
        yield return new WaitForSeconds(WAIT_BEFORE_TUTORIAL_DURATION);

        GeneralWindowController.Instance.OpenWindow(GeneralWindowController.UITypeEnum.TutorialUI, false);
    }

    public void OnTutorialPassed()
    {
        IsTutorialPassed = true;
    
        PlayerPrefs.SetInt(TUTORIAL_PASSED, 1);
    }

    #endregion
}
