/*
 * Turns offerwall reward callbacks from the Igaworks Android plugin into in-game gold. Awake
 * starts the plugin, registers its reward listeners and routes three plugin delegates to the
 * handlers below. When the offerwall page closes, pending rewards are requested. Each reward then
 * reaches mOnGetRewardInfo, which acknowledges it to the plugin and sends its quantity to
 * SENDGETGOLDOB as a GetGold message, at most once per reward key remembered in PlayerPrefs.
 */
using UnityEngine;
using IgaworksUnityAOS;


public class Adpopcon_Listener : MonoBehaviour {

    /// <summary>
    /// Must have a GetGold(int) receiver, because the message is sent with RequireReceiver.
    /// </summary>
    public GameObject SENDGETGOLDOB;

    /// <summary>
    /// Sums every parsed reward quantity, including repeats of a key that get no gold; it is shown
    /// only when TestMode is on.
    /// </summary>
    int GetGoldTest;
    public bool TestMode;

    void OnGUI()
    {
        if (TestMode == true)
        {
            GUI.Label(new Rect(100, 200, 100, 100), GetGoldTest.ToString());
        }
    }
    void Awake()
    {
        GetGoldTest = 0;

        Debug.Log(":::::: AWAKE ::::::");
        IgaworksUnityPluginAOS.InitPlugin();
        IgaworksUnityPluginAOS.Common.startApplication();
        IgaworksUnityPluginAOS.Common.setClientRewardEventListener();
        IgaworksUnityPluginAOS.Adpopcorn.setAdpopcornOfferwallEventListener();
        IgaworksUnityPluginAOS.OnClosedOfferwallPage = mOnClosedOfferwallPage;
        IgaworksUnityPluginAOS.OnGetRewardInfo = mOnGetRewardInfo;
        IgaworksUnityPluginAOS.OnDidGiveRewardItemRequestResult = mOnDidGiveRewardItemRequestResult;
    }

    /* 쿠폰 보상 획득 시 호출 될 메소드입니다.
    * @param[campaignkey]: 캠페인 키.
    * @param[campaignname]: 캠페인 이름
    * @param[quantity]: 쿠폰 수량
    * @param[cv]: CV postback 값
    * @param[rewardkey]: 쿠폰 발급 펜딩 키.  
    */
    void mOnGetRewardInfo(string campaignkey, string campaignname, string quantity, string cv, string rewardkey)
    {
        Debug.Log(":::::: mOnGetRewardInfo :::::: RewardInfo >>>>> " + campaignname + " // " + quantity);
        // int.Parse throws on a quantity that is not an integer string, so nothing after this line
        // would run.
        GetGoldTest = GetGoldTest+int.Parse(quantity);
        int GetGold = int.Parse(quantity);
        IgaworksUnityPluginAOS.Common.didGiveRewardItem(cv, rewardkey);
        // PlayerPrefs.GetInt returns 0 for a key never set, so a new rewardkey grants gold and is
        // then marked 1. A second delivery of the same key is still acknowledged and counted in
        // GetGoldTest, but grants no gold.
        if (PlayerPrefs.GetInt(rewardkey) == 0)
        {
            SENDGETGOLDOB.SendMessage("GetGold", GetGold, SendMessageOptions.RequireReceiver);
            PlayerPrefs.SetInt(rewardkey, 1);
        }
        return;
    }

    void mOnDidGiveRewardItemRequestResult(bool isSuccess, string rewardkey)
    {
        Debug.Log(":::::: mOnDidGiveRewardItemRequestResult :::::: ");
        Debug.Log(":::::: isSuccess >>>>> " + isSuccess);
        Debug.Log(":::::: rewardkey >>>>> " + rewardkey);
    }

    void mOnClosedOfferwallPage()
    {
        // Pending rewards requested here come back through mOnGetRewardInfo.
        IgaworksUnityPluginAOS.Common.getClientPendingRewardItems();
    }
}
