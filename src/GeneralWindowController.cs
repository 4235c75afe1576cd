using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// Opens and closes the windows found among its children. Window coroutines run on this object,
/// because a closed window is inactive.
/// </summary>
public class GeneralWindowController : MonoBehaviour
{
    #region SINGLETON

    private static GeneralWindowController _instance;

    public static GeneralWindowController Instance
    {
        get { return _instance; }
    }

    #endregion

    #region CONSTANTS

    /// <summary>
    /// Window types; each window sets its own in Awake.
    /// </summary>
    public static class UITypeEnum
    {
        public const int MainMenuUI = 0;
        public const int InGameUI = 1;
        public const int GameOverUI = 2;
        public const int TutorialUI = 3;
        public const int LoadingUI = 4;
        public const int PauseUI = 5;
    }

    #endregion

    #region PRIVATE PROPERTIES
    private List<WindowController> _windowList;
    private List<WindowController> _openWindowList;
    #endregion

    #region MONOBEHAVIOURS

    private void Awake()
    {
        _instance = this;

        _windowList = GetComponentsInChildren<WindowController>(true).ToList();
        _openWindowList = new List<WindowController>();
    }

    /// <summary>
    /// Windows start active so that each runs Awake; all are closed here without their hooks.
    /// </summary>
    private void Start()
    {
        foreach (var window in _windowList)
        {
            window.gameObject.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        _instance = null;
    }

    #endregion

    public T GetWindow<T>() where T : WindowController
    {
        return _windowList.OfType<T>().FirstOrDefault();
    }

    /// <summary>
    /// Does nothing if the window is already open. With closeOthers every other open window is
    /// closed first; otherwise the window opens over them.
    /// </summary>
    public void OpenWindow(int windowType, bool closeOthers)
    {
        var window = FindWindow(windowType);

        if (_openWindowList.Contains(window))
        {
            return;
        }

        // Recorded at once, so repeated calls during activation do nothing.
        _openWindowList.Add(window);

        if (closeOthers)
        {
            foreach (var other in _openWindowList.ToList())
            {
                if (other != window)
                {
                    DeactivateWindow(other);
                }
            }
        }

        StartCoroutine(window.Activate());
    }

    /// <summary>
    /// Does nothing if the window is not open.
    /// </summary>
    public void CloseWindow(int windowType, bool closeOthers)
    {
        var window = FindWindow(windowType);

        if (_openWindowList.Contains(window))
        {
            DeactivateWindow(window);
        }
    }

    private WindowController FindWindow(int windowType)
    {
        return _windowList.Find(w => w.WindowType == windowType);
    }

    private void DeactivateWindow(WindowController window)
    {
        _openWindowList.Remove(window);

        StartCoroutine(window.Deactivate());
    }
}
