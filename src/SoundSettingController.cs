/*
 * Sound-effect and music toggle buttons, each paired with a controller that tracks on/off state
 * and shows or hides the active icon. Each controller's Init seeds its state from SoundManager's
 * mute flag and hands itself to its button. On release, the button flips the controller's state
 * and broadcasts the new value through a static event, leaving the actual muting to the event's
 * subscribers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

#region BUTTONS


public class Button_SFX : UnityUIButton
{

    private UISFXController _controller;

    /// <summary>
    /// Receives true when sound effects are turned on and false when they are turned off.
    /// </summary>
    public static Action<bool> OnSoundPressed;


    private static void FireOnSoundPressed(bool isActive)
    {
        if (OnSoundPressed != null)
        {
            OnSoundPressed(isActive);
        }
    }

    protected override void OnRelease()
    {
       // UISFXController.Init must have run first, since _controller is set only through
       // SetController.
       var isActive = _controller.OnButtonPressed();

        FireOnSoundPressed(isActive);
    }

    public void SetController(UISFXController controller)
    {
        _controller = controller;
    }
}

public class Button_Music : UnityUIButton
{

    private UIMusicController _controller;

    public static Action<bool> OnMusicPressed;


    private static void FireOnMusicPressed(bool isActive)
    {
        if (OnMusicPressed != null)
        {
            OnMusicPressed(isActive);
        }
    }

    protected override void OnRelease()
    {
        // Same flow as the sound button, but it uses the music controller and the OnMusicPressed
        // event.
        var isActive = _controller.OnButtonPressed();

        FireOnMusicPressed(isActive);
    }

    public void SetController(UIMusicController controller)
    {
        _controller = controller;
    }
}

#endregion



#region CONTROLLERS


public class UISFXController : MonoBehaviour
{
    public Image DeactiveImage;
    public Image ActiveImage;
    public Button_SFX SfxButton;

    private bool _enabled;

    /// <summary>
    /// Toggles the icon and the flag together: starting enabled, the active image is hidden and
    /// false is returned.
    /// </summary>
    public bool OnButtonPressed()
    {
        if (_enabled)
        {
            ActiveImage.gameObject.SetActive(false);
        }
        else
        {
            ActiveImage.gameObject.SetActive(true);
        }

        _enabled = !_enabled;

        return _enabled;
    }

    public void Init()
    {
        // When muted, the active icon is hidden and _enabled is false, so the first press turns
        // sound on.
        ActiveImage.gameObject.SetActive(!SoundManager.IsSoundMuted);

        _enabled = !SoundManager.IsSoundMuted;

        SfxButton.SetController(this);
    }

}

public class UIMusicController : MonoBehaviour
{

    public Image DeactiveImage;
    public Image ActiveImage;
    public Button_Music MusicButton;

    private bool _enabled;

    public bool OnButtonPressed()
    {
        if (_enabled)
        {
            ActiveImage.gameObject.SetActive(false);
        }
        else
        {
            ActiveImage.gameObject.SetActive(true);
        }

        _enabled = !_enabled;

        return _enabled;
    }

    public void Init()
    {
        // Same seeding as the sound controller, but driven by the music mute flag.
        ActiveImage.gameObject.SetActive(!SoundManager.IsMusicMuted);

        _enabled = !SoundManager.IsMusicMuted;

        MusicButton.SetController(this);
    }
}

#endregion
