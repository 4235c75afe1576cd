/*
 * Game-over window and its restart button, which loads the main menu scene. Before the window
 * appears, the score label is filled from ScoreManager. The restart button is wired only from
 * post-activation until pre-deactivation, so it cannot fire while the window is opening or
 * closing.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Button_GameOver_Restart : UnityUIButton
{
    protected override void OnRelease()
    {
        MMSceneManager.Instance.LoadScene(SceneEnum.MainMenu);
    }
}

public class GameOverUI : WindowController, IUIButtonListeners
{
    #region PROPERTIES

    public Text ScoreText;

    public Button_GameOver_Restart RestartButton;

    #endregion

    #region CONSTANTS
    private const string SCORE_PREFIX = "得分: ";
    #endregion

    private void Awake()
    {
        // Tags this controller with the game-over type that GeneralWindowController uses to
        // identify it.
        WindowType = GeneralWindowController.UITypeEnum.GameOverUI;
    }

    #region MONOBEHAVIOURS

    protected override IEnumerator PreActivateAdditional()
    {
        // The score is read at activation time, so the label shows the score as it stood when the
        // window opened.
        ScoreText.text = SCORE_PREFIX + ScoreManager.Instance.Score;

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

        return base.PreDeactivateAdditional();
    }

    #endregion


    #region BUTTON LISTENERS

    public void AddButtonListeners()
    {
        RestartButton.RegisterListeners();
    }

    public void RemoveButtonListeners()
    {
        RestartButton.DeregisterListeners();
    }
    #endregion


}
