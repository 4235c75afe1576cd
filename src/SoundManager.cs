/*
 * Keeps two mute flags, one for sound effects and one for music, saved in PlayerPrefs and exposed
 * as static properties so other code can read them without an instance. Awake loads the flags,
 * applies them to the sources the scene assigned and subscribes to the SFX, music and button
 * events. Each toggle flips its flag, saves it and applies it again. Music starts in Start, after
 * its mute is already set.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays the music and the button click, and applies the saved mute settings.
/// </summary>
public class SoundManager : MonoBehaviour
{
    #region CONSTANTS
    private const string SOUND_MUTED = "SoundMuted";
    private const string MUSIC_MUTED = "MusicMuted";
    #endregion

    #region PROPERTIES

    public static bool IsSoundMuted { get; private set; }
    public static bool IsMusicMuted { get; private set; }

    public AudioSource Music;
    public AudioSource ButtonClickSound;
    public List<AudioSource> SoundEffects;

    #endregion

    #region MONOBEHAVIOURS

    private void Awake()
    {
        LoadSettings();

        StartListeningEvents();
    }

    private void Start()
    {
        Music.Play();
    }

    private void OnDestroy()
    {
        FinishListeningEvents();
    }

    #endregion

    #region EVENTS

    private void StartListeningEvents()
    {
        Button_SFX.OnSoundPressed += OnSoundPressed;
        Button_Music.OnMusicPressed += OnMusicPressed;
        UnityUIButton.OnButtonPressed += OnButtonPressed;
    }

    private void FinishListeningEvents()
    {
        Button_SFX.OnSoundPressed -= OnSoundPressed;
        Button_Music.OnMusicPressed -= OnMusicPressed;
        UnityUIButton.OnButtonPressed -= OnButtonPressed;
    }

    /// <summary>
    /// The argument is the new "on" state.
    /// </summary>
    private void OnSoundPressed(bool isActive)
    {
        // The flag is stored as the inverse of the argument: a button turned on unmutes.
        IsSoundMuted = !isActive;

        PlayerPrefs.SetInt(SOUND_MUTED, IsSoundMuted ? 1 : 0);
        PlayerPrefs.Save();

        ApplySoundMute();
    }

    private void OnMusicPressed(bool isActive)
    {
        IsMusicMuted = !isActive;

        PlayerPrefs.SetInt(MUSIC_MUTED, IsMusicMuted ? 1 : 0);
        PlayerPrefs.Save();

        ApplyMusicMute();
    }

    private void OnButtonPressed()
    {
        // The click plays on every press; when sound is muted, the source's mute flag, set through
        // SoundEffects, silences it.
        ButtonClickSound.Play();
    }

    #endregion

    #region SETTINGS

    private void LoadSettings()
    {
        // A stored 1 means muted; a missing key or any other stored number reads as not muted.
        IsSoundMuted = PlayerPrefs.GetInt(SOUND_MUTED, 0) == 1;
        IsMusicMuted = PlayerPrefs.GetInt(MUSIC_MUTED, 0) == 1;

        ApplySoundMute();
        ApplyMusicMute();
    }

    private void ApplySoundMute()
    {
        // Only sources in SoundEffects are touched, and the list must be set before Awake, since a
        // null list throws here.
        foreach (var soundEffect in SoundEffects)
        {
            soundEffect.mute = IsSoundMuted;
        }
    }

    private void ApplyMusicMute()
    {
        Music.mute = IsMusicMuted;
    }

    #endregion
}
