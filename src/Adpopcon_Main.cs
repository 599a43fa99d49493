/*
 * Start gets a persistent user id, starts the Igaworks session under that id and initializes
 * LiveOps and Tapjoy. Half a second later a coroutine requests the configured Tapjoy placement.
 */
using UnityEngine;
using System.Collections;

public class Adpopcon_Main : MonoBehaviour {

    string UserID;
    public string SdkName;
    public string PlacementName;
	// Use this for initialization
	void Start () {
        CheckID();

        IgaworksUnityAOS.IgaworksUnityPluginAOS.InitPlugin();
        IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startApplication();
        IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startSession();
        IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.setUserId(UserID);
        IgaworksUnityAOS.IgaworksUnityPluginAOS.LiveOps.initialize();
        Prime31.Tapjoy.init(SdkName, true);
        // The placement request waits in a coroutine so that it runs 0.5 s after Tapjoy.init
        // rather than in the same frame.
        StartCoroutine("InitTapjoyADS");
	}

    IEnumerator InitTapjoyADS()
    {
        yield return new WaitForSeconds(0.5f);
        Prime31.Tapjoy.requestPlacement(PlacementName);
    }

    void CheckID()
    {
        // On first run the id is created and saved, and later runs reuse the saved value.
        // deviceUniqueIdentifier must be at least six characters long for Substring to succeed.
        if (PlayerPrefs.GetString("USERID") == string.Empty)
        {
            UserID = SystemInfo.deviceUniqueIdentifier.Substring(0, 6) + "Player";
            PlayerPrefs.SetString("USERID", UserID);
        }
        else
        {
            UserID = PlayerPrefs.GetString("USERID");
        }
    }
}
