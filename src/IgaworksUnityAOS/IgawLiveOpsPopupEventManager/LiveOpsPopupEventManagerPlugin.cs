/*
 * Wraps a Java-side popup event manager. The constructor reads Unity's current Android activity
 * and builds the Java object from that activity and a Java proxy around the given C# listener.
 */
using UnityEngine;

namespace IgaworksUnityAOS.IgawLiveOpsPopupEventManager
{
    class LiveOpsPopupEventManagerPlugin
    {

        /// <summary>
        /// The only handle this wrapper keeps to the created Java manager.
        /// </summary>
        private AndroidJavaObject popupEventMgrAndroidObject;

        public LiveOpsPopupEventManagerPlugin(IgawLiveOpsPopupUnityEventListener listener)
        {
            AndroidJavaClass UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity = UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            this.popupEventMgrAndroidObject = new AndroidJavaObject("com.igaworks.unity.plugin.IgawLiveOpsPopupEventManager", new object[] { currentActivity, new AJPLiveOpsPopupUnityEventListener(listener) });
        }

    }
}
