/*
 * Base for Unity UI buttons: Awake caches the Button, and registered clicks raise the static
 * OnButtonPressed, shared by every button, before the subclass's OnRelease.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Image), typeof(Button))]
public abstract class UnityUIButton : MonoBehaviour
{
    public static Action OnButtonPressed;

    public Button Button { get; private set; }

    protected virtual void Awake()
    {
        Button = GetComponent<Button>();
    }

    /// <summary>
    /// Call only after Awake has run, because Button is null until then.
    /// </summary>
    public virtual void RegisterListeners()
    {
        Button.onClick.AddListener(OnClick);
    }

    public virtual void DeregisterListeners()
    {
        Button.onClick.RemoveListener(OnClick);
    }
    
    protected abstract void OnRelease();

    private void OnClick()
    {
        FireOnButtonPressed();
        OnRelease();
    }

    private static void FireOnButtonPressed()
    {
        // Without this check, a click with no subscribers would throw.
        if (OnButtonPressed != null)
        {
            OnButtonPressed();
        }
    }
}
