// Stand-in for the ad service's manager, which isn't rebuilt here: no ad is shown.
using UnityEngine;

namespace MMUnityLibrary
{
    public class HeyzapAdManager
    {
        private static readonly HeyzapAdManager _instance = new HeyzapAdManager();

        public static HeyzapAdManager Instance
        {
            get { return _instance; }
        }

        public void CheckTimerToShowNextAd()
        {
            Debug.Log("HeyzapAdManager: ad timer checked; no ad is shown here.");
        }
    }
}
