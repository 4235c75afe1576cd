/*
 * Two arrow buttons that step the main menu's character selection back or forward. Each registers
 * its listeners while enabled and, on release, forwards the press to the character selection of
 * the MainMenuUI window.
 */
using UnityEngine;
using UnityEngine.UI;


#region BUTTONS

public class Button_SelectPrevCharacter : UnityUIButton
{
    /// <summary>
    /// Overlay that UICharacterSelection shows when a step in this direction is not possible.
    /// </summary>
    public Image DeactiveButton;

    private void OnEnable ()
    {
        RegisterListeners();
    }

    private void OnDisable ()
    {
        DeregisterListeners();
    }

    protected override void OnRelease()
    {
        GeneralWindowController.Instance.GetWindow<MainMenuUI>().CharacterSelection.OnPrevButtonPressed();
    }
}




public class Button_SelectNextCharacter : UnityUIButton
{
    public Image DeactiveButton;

    private void OnEnable()
    {
        RegisterListeners();
    }

    private void OnDisable()
    {
        DeregisterListeners();
    }

    protected override void OnRelease()
    {
        GeneralWindowController.Instance.GetWindow<MainMenuUI>().CharacterSelection.OnNextButtonPressed();
    }
}
#endregion
