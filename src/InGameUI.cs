using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class InGameUI : WindowController, IUIButtonListeners
{
    #region PROPERTIES

    public Text ScoreText;

    public Button_InGame_Pause PauseButton;

    #endregion

    private void Awake()
    {
        WindowType = GeneralWindowController.UITypeEnum.InGameUI;
    }

    /// <summary>
    /// The score handler stays subscribed while the window is open, so it is also removed here in
    /// case the scene is reloaded with the window open.
    /// </summary>
    private void OnDestroy()
    {
        ScoreManager.OnScoreUpdated -= OnScoreUpdated;
    }

    #region MONOBEHAVIOURS

    protected override IEnumerator PreActivateAdditional()
    {
        SetScoreText(ScoreManager.Instance.Score);

        return base.PreActivateAdditional();
    }

    /// <summary>
    /// The pause button and score updates are handled only between activation and deactivation.
    /// </summary>
    protected override IEnumerator PostActivateAdditional()
    {
        AddButtonListeners();

        ScoreManager.OnScoreUpdated += OnScoreUpdated;

        return base.PostActivateAdditional();
    }

    protected override IEnumerator PreDeactivateAdditional()
    {
        RemoveButtonListeners();

        ScoreManager.OnScoreUpdated -= OnScoreUpdated;

        return base.PreDeactivateAdditional();
    }

    #endregion

    #region EVENT HANDLERS

    private void OnScoreUpdated(int score)
    {
        SetScoreText(score);
    }

    #endregion

    private void SetScoreText(int score)
    {
        ScoreText.text = score.ToString();
    }

    #region BUTTON LISTENERS

    public void AddButtonListeners()
    {
        PauseButton.RegisterListeners();
    }

    public void RemoveButtonListeners()
    {
        PauseButton.DeregisterListeners();
    }
    #endregion
}
