/*
 * Tutorial window and the buttons that open and close it through GeneralWindowController. While
 * the scene type is GameScene, opening the window freezes the game and closing it unfreezes it.
 * The close button is wired only between post-activation and pre-deactivation. Every close tells
 * TutorialManager that the tutorial has been passed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

#region BUTTONS

public class Button_HowToPlay_Close : UnityUIButton
{
    protected override void OnRelease()
    {
        GeneralWindowController.Instance.CloseWindow(GeneralWindowController.UITypeEnum.TutorialUI, false);
    }
}

public class Button_HowToPlay_Open : UnityUIButton
{
    protected override void OnRelease()
    {
        GeneralWindowController.Instance.OpenWindow(GeneralWindowController.UITypeEnum.TutorialUI, false);
    }
}
#endregion

public class HowToPlayUI : WindowController, IUIButtonListeners
{

    #region PROPERTIES

    public Button_HowToPlay_Close CloseButton;

    #endregion

    private void Awake ()
    {
        WindowType = GeneralWindowController.UITypeEnum.TutorialUI;
	}

    #region MONOBEHAVIOURS

    protected override IEnumerator PreActivateAdditional()
    {
        // The pause window sets the scene type to Pause, so a tutorial opened from there neither
        // freezes nor unfreezes the already paused game.
        if (MMSceneManager.Instance.CurrentSceneType == SceneEnum.GameScene)
        {
            GameManager.Instance.FreezeGame();
        }

        return base.PreActivateAdditional();
    }

    protected override IEnumerator PostActivateAdditional()
    {
        AddButtonListeners();

        return base.PostActivateAdditional();
    }

    protected override IEnumerator PreDeactivateAdditional()
    {
        RemoveButtonListeners();

        // This runs on every close, including when the window was opened from a how-to-play
        // button, so viewing the tutorial once counts as passing it.
        TutorialManager.Instance.OnTutorialPassed();

        return base.PreDeactivateAdditional();
    }

    protected override IEnumerator PostDeactivateAdditional()
    {
        // The scene type is checked again on close rather than remembered, so the unfreeze depends
        // on the scene type at closing time.
        if (MMSceneManager.Instance.CurrentSceneType == SceneEnum.GameScene)
        {
            GameManager.Instance.UnfreezeGame();
        }

        return base.PostDeactivateAdditional();
    }

    #endregion


    #region BUTTON LISTENERS

    public void AddButtonListeners()
    {
        CloseButton.RegisterListeners();
    }

    public void RemoveButtonListeners()
    {
        CloseButton.DeregisterListeners();
    }
    #endregion



}
