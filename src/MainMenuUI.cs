/*
 * Main menu window and its play button, which loads the game scene. Before activation it fills the
 * high and last score labels, syncs the sound and music toggles, and refreshes each skin's unlock
 * state. After activation it wires its buttons and listens for skin changes, and it undoes both
 * before deactivation. Whenever a new skin is selected, the play button is hidden unless that skin
 * is unlocked.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

#region BUTTONS

public class Button_MainMenu_Play : UnityUIButton
{
    protected override void OnRelease()
    {
        MMSceneManager.Instance.LoadScene(SceneEnum.GameScene);
    }
}
#endregion 

public class MainMenuUI : WindowController, IUIButtonListeners
{
    #region PROPERTIES

    public Text HighestScoreLabel;
    public Text LastScoreLabel;

    public Button_MainMenu_Play PlayButton;
    public Button_HowToPlay_Open HowToPlayButton;
    public UISFXController SFXController;
    public UIMusicController MusicController;

    public UICharacterSelection CharacterSelection;
    #endregion

    #region CONSTANTS
    private const string HIGHEST_SCORE_PREFIX = "最高分: ";
    private const string LAST_SCORE_PREFIX = "最终得分: ";
    #endregion

    void Awake ()
    {
        WindowType = GeneralWindowController.UITypeEnum.MainMenuUI;
	}

    #region MONOBEHAVIOURS

    protected override IEnumerator PreActivateAdditional()
    {
        HighestScoreLabel.text = HIGHEST_SCORE_PREFIX + ScoreManager.Instance.HighScore;
        LastScoreLabel.text = LAST_SCORE_PREFIX + ScoreManager.Instance.LastScore;

        // Init reads the current mute settings and links each toggle button back to its
        // controller, which the buttons dereference when pressed.
        SFXController.Init();

        MusicController.Init();

        // Has every skin holder re-check whether it is unlocked before the menu shows.
        CharacterSelection.InitSkins();

        return base.PreActivateAdditional();
    }

    protected override IEnumerator PostActivateAdditional()
    {
        AddButtonListeners();

        // The handler is subscribed after activation and removed before deactivation, so skin
        // changes toggle the play button only while this window is open.
        CharacterSkinManager.OnNewSkinSelected += OnNewSkinSelected;

        return base.PostActivateAdditional();
    }

    protected override IEnumerator PreDeactivateAdditional()
    {
        RemoveButtonListeners();

        CharacterSkinManager.OnNewSkinSelected -= OnNewSkinSelected;

        return base.PreDeactivateAdditional();
    }

    #endregion
    #region EVENT HANDLERS


    private void OnNewSkinSelected(CharacterSkinInfoHolder skinInfo)
    {
        // Play is possible only with an unlocked skin; selecting a locked one hides the button
        // entirely.
        PlayButton.gameObject.SetActive(skinInfo.IsUnlocked);
    }


    #endregion
    #region BUTTON LISTENERS

    public void AddButtonListeners()
    {
        PlayButton.RegisterListeners();

        HowToPlayButton.RegisterListeners();

        SFXController.SfxButton.RegisterListeners();
        MusicController.MusicButton.RegisterListeners();
    }

    public void RemoveButtonListeners()
    {
        PlayButton.DeregisterListeners();

        HowToPlayButton.DeregisterListeners();

        SFXController.SfxButton.DeregisterListeners();
        MusicController.MusicButton.DeregisterListeners();
    }
    #endregion

}
