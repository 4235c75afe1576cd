/*
 * Pause window driven by GameManager's pause events rather than opened directly. While it is open,
 * it marks the scene type as Pause, which HowToPlayUI checks, and it sets the type back to
 * GameScene before closing. Its back, home, how-to-play, sound and music buttons are wired only
 * between post-activation and pre-deactivation.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PauseUI : WindowController, IUIButtonListeners
{
    #region Attributes

    #region References

    public Button_Pause_Back        BackButton;
    public Button_Pause_Home        HomeButton;
    public Button_HowToPlay_Open    HowToPlayButton;

    public UISFXController          SFXController;
    public UIMusicController        MusicController;

    #endregion

    #endregion

    #region Methods

    #region Base Methods

    void Awake()
    {
        // Pausing opens this window and unpausing closes it, so this UI follows the game's pause
        // state instead of being opened directly.
        GameManager.OnGamePaused += OnGamePaused;
        GameManager.OnGameUnpaused += OnGameUnpaused;

        WindowType = GeneralWindowController.UITypeEnum.PauseUI;
    }

    void OnDestroy()
    {
        // The static events are unsubscribed here, so a destroyed window is not called on later
        // pauses.
        GameManager.OnGamePaused -= OnGamePaused;
        GameManager.OnGameUnpaused -= OnGameUnpaused;
    }

    private void OnGamePaused() { GeneralWindowController.Instance.OpenWindow(GeneralWindowController.UITypeEnum.PauseUI, false); }

    private void OnGameUnpaused() { GeneralWindowController.Instance.CloseWindow(GeneralWindowController.UITypeEnum.PauseUI, false); }

    #endregion

    #region WindowController Methods

    protected override IEnumerator PreActivateAdditional()
    {
        // Re-syncs both toggles from the current mute settings and links each toggle button to its
        // controller before the buttons are wired.
        SFXController.Init();
        MusicController.Init();

        // HowToPlayUI sees Pause here and so skips its own freeze and unfreeze while this window
        // is open.
        MMSceneManager.Instance.CurrentSceneType = SceneEnum.Pause;

        return base.PreActivateAdditional();
    }

    protected override IEnumerator PostActivateAdditional() {

        AddButtonListeners();

        return base.PostActivateAdditional();
    }

    protected override IEnumerator PreDeactivateAdditional(){
        
        RemoveButtonListeners();        

        // Always restores GameScene, whatever the scene type was before the window opened.
        MMSceneManager.Instance.CurrentSceneType = SceneEnum.GameScene;

        return base.PreDeactivateAdditional();
    }

    #endregion

    #region IUIButtonListeners Methods

    public void AddButtonListeners()
    {
        BackButton.RegisterListeners();
        HomeButton.RegisterListeners();
        HowToPlayButton.RegisterListeners();

        SFXController.SfxButton.RegisterListeners();
        MusicController.MusicButton.RegisterListeners();
    }

    public void RemoveButtonListeners()
    {
        BackButton.DeregisterListeners();
        HomeButton.DeregisterListeners();
        HowToPlayButton.DeregisterListeners();

        SFXController.SfxButton.DeregisterListeners();
        MusicController.MusicButton.DeregisterListeners();
    }

    #endregion

    #endregion
}
