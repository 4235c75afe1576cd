using System;
using System.Collections;
using UnityEngine;

/// <summary>
/// Base of every window that GeneralWindowController opens and closes. Subclasses set WindowType
/// in Awake and extend the four hooks, ending with the base call.
/// </summary>
public abstract class WindowController : MonoBehaviour
{
    #region PROPERTIES

    public int WindowType;

    /// <summary>
    /// Invoked once activation has finished, on every activation while it stays set.
    /// </summary>
    public Action OnPostActivationFinished;

    #endregion

    #region ACTIVATION

    /// <summary>
    /// Run as a coroutine by GeneralWindowController, since an inactive window can run none.
    /// </summary>
    public IEnumerator Activate()
    {
        yield return PreActivateAdditional();

        gameObject.SetActive(true);

        // One frame, not game time, so it also passes while the game is frozen.
        yield return null;

        yield return PostActivateAdditional();

        FireOnPostActivationFinished();
    }

    public IEnumerator Deactivate()
    {
        yield return PreDeactivateAdditional();

        gameObject.SetActive(false);

        yield return PostDeactivateAdditional();
    }

    private void FireOnPostActivationFinished()
    {
        if (OnPostActivationFinished != null)
        {
            OnPostActivationFinished();
        }
    }

    #endregion

    #region HOOKS

    protected virtual IEnumerator PreActivateAdditional()
    {
        yield break;
    }

    protected virtual IEnumerator PostActivateAdditional()
    {
        yield break;
    }

    protected virtual IEnumerator PreDeactivateAdditional()
    {
        yield break;
    }

    protected virtual IEnumerator PostDeactivateAdditional()
    {
        yield break;
    }

    #endregion
}
