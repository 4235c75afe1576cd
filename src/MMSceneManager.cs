/*
 * Tracks the current logical scene as a SceneEnum, opens the matching UI window on each load
 * request and broadcasts OnSceneLoaded to listeners such as CameraFollow. The main menu loads one
 * frame after Start. While in GameScene, each Update is forwarded to GameManager.UpdateFrame. Once
 * the state is EndGame, any LoadScene call reloads the active Unity scene behind a loading window
 * instead of switching.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MMSceneManager : MonoBehaviour
{
    #region Events 
    /// <summary>
    /// Static, so subscribers must unsubscribe themselves when destroyed.
    /// </summary>
    public static Action<SceneEnum> OnSceneLoaded;
    #endregion

    private static MMSceneManager _instance;
    public static MMSceneManager Instance { get { return _instance; } }

    public SceneEnum CurrentSceneType;

    private void FireOnSceneLoaded(SceneEnum sceneEnum)
    {
        // The delegate is null when nothing is subscribed.
        if (OnSceneLoaded != null)
            OnSceneLoaded(sceneEnum);
    }

    private void Awake()
    {
        _instance = this;
        Utilities.Initialize();
        Application.targetFrameRate = 60;
    }

    private void Start()
    {
        StartCoroutine(LoadMainMenuNextFrame());
    }

    private IEnumerator LoadMainMenuNextFrame()
    {
        // Waiting a frame lets every other object's Awake and Start run first, so their
        // subscriptions exist before the event fires.
        yield return null;
        // Resetting to None keeps the EndGame check in LoadScene from turning this load into a
        // reload.
        CurrentSceneType = SceneEnum.None;
        LoadScene(SceneEnum.MainMenu);
    }

    private void OnDestroy()
    {
        _instance = null;
    }

	private void Update () 
    {
		switch(CurrentSceneType)
        {
            case SceneEnum.GameScene:
                UpdateGameScene();
                break;
        }
	}

    private void FixedUpdate()
    {
        switch (CurrentSceneType)
        {
            case SceneEnum.GameScene:
                FixedUpdateGameScene();
                break;
        }
    }

    public void LoadScene(SceneEnum sceneEnum)
    {
        // In this path the requested scene is ignored and OnSceneLoaded is not fired.
        if(CurrentSceneType == SceneEnum.EndGame)
        {
            ReloadGame();
            return;
        }

        switch(sceneEnum)
        {
            case SceneEnum.MainMenu:
                LoadMainMenu();
                break;
            case SceneEnum.GameScene:
                LoadGameScene();
                break;
            case SceneEnum.EndGame:
                LoadGameOverScene();
                break;
        }

        // Fires for every value, including ones with no case such as None, which leave
        // CurrentSceneType unchanged.
        FireOnSceneLoaded(sceneEnum);
    }

    private void ReloadGame()
    {
        // The loading window calls this callback once its activation finishes, so the scene reload
        // happens behind it.
        GeneralWindowController.Instance.GetWindow<LoadingUI>().OnPostActivationFinished = ReloadGameAfterLoading;
        GeneralWindowController.Instance.OpenWindow(GeneralWindowTypeEnum.Loading, true);
    }

    private void ReloadGameAfterLoading()
    {
        // Single mode replaces the loaded scenes, so everything is rebuilt from the scene's own
        // state.
        SceneManager.LoadSceneAsync(SceneManager.GetActiveScene().name, LoadSceneMode.Single);
    }

    private void LoadGameScene()
    {
        CurrentSceneType = SceneEnum.GameScene;
        GeneralWindowController.Instance.OpenWindow(GeneralWindowTypeEnum.InGame, true);
        // GameManager.LoadGameScene runs when the InGame window reports its post-activation
        // finished.
        GeneralWindowController.Instance.GetWindow<InGameUI>().OnPostActivationFinished = GameManager.Instance.LoadGameScene;
    }

    private void LoadMainMenu()
    {
        CurrentSceneType = SceneEnum.MainMenu;
        GeneralWindowController.Instance.OpenWindow(GeneralWindowTypeEnum.MainMenu, true);
    }

    private void LoadGameOverScene()
    {
        CurrentSceneType = SceneEnum.EndGame;
        GeneralWindowController.Instance.OpenWindow(GeneralWindowTypeEnum.Win, true);
    }

    private void UpdateGameScene()
    {
        GameManager.Instance.UpdateFrame();
    }

    private void FixedUpdateGameScene()
    {
    }

}
