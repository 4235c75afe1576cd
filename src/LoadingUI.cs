/*
 * Loading-screen window that does nothing except tag itself with the LoadingUI window type in
 * Awake.
 */
using UnityEngine;

public class LoadingUI : WindowController
{

    #region MONOBEHAVIOURS

    private void Awake ()
    {   
        WindowType = GeneralWindowController.UITypeEnum.LoadingUI;
	}

    #endregion

}
