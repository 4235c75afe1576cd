/*
 * In-game pause buttons: pause, resume, and home. The home button resumes the game first and then
 * loads the scene at build index 0.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

#region BUTTONS

public class Button_InGame_Pause : UnityUIButton
{
    protected override void OnRelease()
    {
        GameManager.Instance.PauseGame();
    }
}

public class Button_Pause_Back : UnityUIButton
{
    protected override void OnRelease()
    {
        GameManager.Instance.UnPauseGame();
    }
}

public class Button_Pause_Home : UnityUIButton
{
    protected override void OnRelease()
    {
        GameManager.Instance.UnPauseGame();

        SceneManager.LoadScene(0);
    }
}

#endregion
