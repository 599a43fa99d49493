/*
 * Runs a weapon inventory screen and the 3D weapon model shown in it. WeaponSet switches the
 * visible weapon model and range effect, and when INGAME is set it also sets the trail anchor,
 * animator controller and trail colour from the weapon's table row. Weapon_Script tracks the
 * selected slot in DataManager's WeaponHave and WeaponLv arrays. Equip, sell, break, upgrade and
 * advance each change gold, materials or those arrays, save, and then refresh the selection
 * through SelectWeapon. WeaponState selects which panel groups SETUI shows, and the coroutines
 * hold it at 3 or 5 while effects play before returning it to 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class WeaponSet : MonoBehaviour
{
    /// <summary>
    /// When false, SetWeaponSet only toggles models and effects. The trail and animator fields are
    /// used only when this is true.
    /// </summary>
    public bool INGAME = false;

    public GameObject[] WeaponOb;
    public GameObject[] FX_WAEPON;
    public Xft.XWeaponTrail TrailMat;
    public Transform[] TrailEnd;
    public Animator PlayerAnimator;
    public RuntimeAnimatorController[] PlayerAnimator_;
    public Material MaterialWeapon;

    /// <summary>
    /// WeaponNum indexes both WeaponOb and refWeapon, so the model order must match the weapon
    /// table. Every model and every effect is hidden first, so that exactly one of each is left
    /// active.
    /// </summary>
    public void SetWeaponSet(int WeaponNum)
    {
        for (int i = 0; i < WeaponOb.Length; i++)//오브젝트
        {
            WeaponOb[i].SetActive(false);
        }
        WeaponOb[WeaponNum].SetActive(true);

        for (int i = 0; i < FX_WAEPON.Length; i++)
        {
            FX_WAEPON[i].SetActive(false);
        }

        // The attack range, truncated to an int, selects the effect object and the trail colour.
        // The item type selects the trail end point and the animator controller. Example: a range
        // of 3.0 activates FX_WAEPON[3] and, in game, gives a cyan trail.
        int WeaponRange = (int)DataTableManager.Instance.refWeapon[WeaponNum].ITEM_ATTACK_RANGE;
        int ClassWeapon = DataTableManager.Instance.refWeapon[WeaponNum].ITME_TYPE;
        FX_WAEPON[WeaponRange].SetActive(true);

        if (INGAME)
        {
            TrailMat.PointEnd = TrailEnd[ClassWeapon];
            PlayerAnimator.runtimeAnimatorController = PlayerAnimator_[ClassWeapon];
            // A range outside 0 to 11 matches no case and keeps the trail colour from before.
            switch (WeaponRange)
            {
                case 0:
                    TrailMat.MyColor = Color.white;
                    break;
                case 1:
                    TrailMat.MyColor = Color.magenta;
                    break;
                case 2:
                    TrailMat.MyColor = Color.red;
                    break;
                case 3:
                    TrailMat.MyColor = Color.cyan;
                    break;
                case 4:
                    TrailMat.MyColor = Color.red;
                    break;
                case 5:
                    TrailMat.MyColor = Color.yellow;
                    break;
                case 6:
                    TrailMat.MyColor = Color.blue;
                    break;
                case 7:
                    TrailMat.MyColor = Color.white;
                    break;
                case 8:
                    TrailMat.MyColor = Color.green;
                    break;
                case 9:
                    TrailMat.MyColor = Color.gray;
                    break;
                case 10:
                    TrailMat.MyColor = Color.blue;
                    break;
                case 11:
                    TrailMat.MyColor = Color.blue;
                    break;
            }
        }
    }

    void Start()
    {
        // Shows the weapon in slot 0, the slot that Weapon_Script marks as equipped.
        SetWeaponSet(Singleton<DataManager>.Instance.gameData.WeaponHave[0]);
    }
}


public class Weapon_Script : MonoBehaviour
{
    #region //싱글톤//
    public static Weapon_Script instance;
    //----------------------------------------------------------------//
    #endregion
    public int SelectedW_I_Num;//인벤토리 목록상 번호
    /// <summary>
    /// Used only as the index of the visible UI_B_INVEN page and for the arrow buttons. It is
    /// separate from SelectedW_I_Num.
    /// </summary>
    public int SelectedW_B_Num;//실제 user소유 중 번호
    public GameObject[] UI_B_INVEN; //무기 목록리스트 UI
    public UILabel Label_B_Num;
    public GameObject BTN_RIGHT;
    public GameObject BTN_LEFT;
    public UILabel Label_Plus;
    public UILabel Label_ItemName;
    public UILabel Label_LimitLv;
    public UILabel Label_Dps;
    public UILabel Label_Damage;
    public UILabel Label_AttackSpeed;
    public UILabel Label_Speacial;
    public UISprite[] Sprite_Star;
    public GameObject ObejctWeapon;
    public GameObject BTN_EQUIP;
    public GameObject BTN_EQUIPED;
    public GameObject BTN_UPGRADE;
    public GameObject BTN_SELL;
    public GameObject BTN_ADVANCE;
    public UILabel Label_PriceUpgrade;
    public UILabel Label_PriceSell;
    /// <summary>
    /// SetPrice stores both prices for the selected slot. The sell, upgrade-check and charge steps
    /// read these stored values instead of recomputing them.
    /// </summary>
    public int Price_Sell;
    public int Price_Upgrade;
    /// <summary>
    /// SETUI reads this value. 0 shows the button set, the normal panel and the left panel. 1 and 2
    /// keep the left panel and add the sell or the advance panel. 4 shows only the material panel.
    /// 3 and 5 hide all six groups.
    /// </summary>
    public int WeaponState;
    public GameObject UI_ButtonSet;
    public GameObject UI_NORMAL;
    public GameObject UI_SELL;
    public GameObject UI_LEFT;
    public GameObject UI_ADVANCE;
    public GameObject UI_MATERIAL;
    public Animator W_Cam_Animator;
    public GameObject UI_UPGRADE_SUCCESS;
    public GameObject UI_UPGRADE_FAIL;
    public GameObject EF_HIT;
    public GameObject EF_HIT_END;

    ///무기 재료교환 
    public GameObject Ob_AD_STAR1;
    public GameObject Ob_AD_STAR2;
    public UISprite Sprite_AD_Weapon;
    public UISprite Sprite_AD_MAT1;
    public UISprite Sprite_AD_MAT2;
    public UILabel Label_AD_MAT1;
    public UILabel Label_AD_MAT2;
    /// <summary>
    /// SetAdvanceUI fills these, and toadvanceend and Cor_Advance read them. SetAdvanceUI must
    /// therefore have run for the current slot before an advance is confirmed.
    /// </summary>
    int needmat1, needmat2, needmat1_num, needmat2_num, nowmat1_have, nowmat2_have;

    void Awake()
    {
        // FrameManager.instance must already exist when this Awake runs.
        FrameManager.instance.SetFrame();
        instance = this;
        WeaponState = 0;
        SelectedW_I_Num = 0;
        SelectedW_B_Num = 0;
        SetBagUI();
        // Fills the labels, model, buttons and prices for slot 0 before SETUI shows the normal
        // panels.
        SelectWeapon(SelectedW_I_Num);
        SETUI();
    }

    void SETUI()
    {
        // A value outside 0 to 5 matches no case and leaves every panel as it was.
        switch (WeaponState)
        {
            case 0:
                UI_ButtonSet.SetActive(true);
                UI_NORMAL.SetActive(true);
                UI_SELL.SetActive(false);
                UI_LEFT.SetActive(true);
                UI_ADVANCE.SetActive(false);
                UI_MATERIAL.SetActive(false);
                break;
            case 1:
                UI_ButtonSet.SetActive(false);
                UI_NORMAL.SetActive(false);
                UI_SELL.SetActive(true);
                UI_LEFT.SetActive(true);
                UI_ADVANCE.SetActive(false);
                UI_MATERIAL.SetActive(false);
                break;
            case 2:
                UI_ButtonSet.SetActive(false);
                UI_NORMAL.SetActive(false);
                UI_SELL.SetActive(false);
                UI_LEFT.SetActive(true);
                UI_ADVANCE.SetActive(true);
                UI_MATERIAL.SetActive(false);
                break;
            case 3:
                UI_ButtonSet.SetActive(false);
                UI_NORMAL.SetActive(false);
                UI_SELL.SetActive(false);
                UI_LEFT.SetActive(false);
                UI_ADVANCE.SetActive(false);
                UI_MATERIAL.SetActive(false);
                break;
            case 4:
                UI_ButtonSet.SetActive(false);
                UI_NORMAL.SetActive(false);
                UI_SELL.SetActive(false);
                UI_LEFT.SetActive(false);
                UI_ADVANCE.SetActive(false);
                UI_MATERIAL.SetActive(true);
                break;
            case 5:
                UI_ButtonSet.SetActive(false);
                UI_NORMAL.SetActive(false);
                UI_SELL.SetActive(false);
                UI_LEFT.SetActive(false);
                UI_ADVANCE.SetActive(false);
                UI_MATERIAL.SetActive(false);
                break;
        }
    }

    void CheckBTNSELECTEQUIPUPGRADE()
    {
        // Slot 0 counts as equipped: it shows the equipped marker instead of the equip button and
        // cannot be sold.
        if (SelectedW_I_Num == 0)
        {
            BTN_EQUIP.SetActive(false);
            BTN_EQUIPED.SetActive(true);
            BTN_SELL.SetActive(false);
        }
        else
        {
            BTN_EQUIP.SetActive(true);
            BTN_EQUIPED.SetActive(false);
            BTN_SELL.SetActive(true);
        }

        int wnum = Singleton<DataManager>.Instance.gameData.WeaponHave[SelectedW_I_Num];
        int RARE = DataTableManager.Instance.refWeapon[wnum].ITEM_RARITY;

        // Below level 10 only the upgrade button shows. At level 10 or higher, upgrade is replaced
        // by advance, except at rarity 5, where neither appears. Example: a level 10 weapon of
        // rarity 3 shows advance.
        if (Singleton<DataManager>.Instance.gameData.WeaponLv[SelectedW_I_Num] < 10)
        {
            BTN_UPGRADE.SetActive(true);
            BTN_ADVANCE.SetActive(false);
        }
        else
        {
            BTN_UPGRADE.SetActive(false);

            if (RARE == 5)
            {
                BTN_ADVANCE.SetActive(false);
            }
            else
            {
                BTN_ADVANCE.SetActive(true);
            }
        }
    }

    void CheckBTNRIGHTLEFT()
    {
        // Left shows on any page after the first and right on any page before the last. With a
        // single page, both are hidden.
        if (SelectedW_B_Num > 0)
        {
            BTN_LEFT.SetActive(true);
        }
        else
        {
            BTN_LEFT.SetActive(false);
        }

        if (SelectedW_B_Num < (UI_B_INVEN.Length - 1))
        {
            BTN_RIGHT.SetActive(true);
        }
        else
        {
            BTN_RIGHT.SetActive(false);
        }
    }

    void toright()
    {
        // This keeps the index in range only because CheckBTNRIGHTLEFT hides this button on the
        // last page.
        SelectedW_B_Num++;
        SetBagUI();
        EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
    }

    void toleft()
    {
        SelectedW_B_Num--;
        SetBagUI();
        EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
    }

    //가격설정
    void SetPrice()
    {
        // The sell price comes straight from the weapon table. The upgrade price depends on both
        // the weapon id and its current level, so SelectWeapon recomputes it after every level
        // change.
        int wnum = Singleton<DataManager>.Instance.gameData.WeaponHave[SelectedW_I_Num];
        Price_Sell = DataTableManager.Instance.refWeapon[wnum].ITEM_PRICE;

        int wlv = Singleton<DataManager>.Instance.gameData.WeaponLv[SelectedW_I_Num];
        Price_Upgrade = DataBaseScript.instance.DataGet_WeaponUpgrade(wnum, wlv);
        Label_PriceSell.text = "" + Price_Sell;
        Label_PriceUpgrade.text = "" + Price_Upgrade;
    }

    //고급화 설정
    void SetAdvanceUI()
    {
        // The two star displays show the current rarity and the next one. The material needs are
        // looked up by the current rarity, and the amounts held are read by material id. Example:
        // needing 5 of a material while holding 3 shows "3/5" in red, and holding 5 or more turns
        // it green.
        int wnum = Singleton<DataManager>.Instance.gameData.WeaponHave[SelectedW_I_Num];
        int RARE = DataTableManager.Instance.refWeapon[wnum].ITEM_RARITY;
        Ob_AD_STAR1.SendMessage("SetStar", RARE, SendMessageOptions.DontRequireReceiver);
        Ob_AD_STAR2.SendMessage("SetStar", (RARE + 1), SendMessageOptions.DontRequireReceiver);
        Sprite_AD_Weapon.spriteName = "S" + wnum;
        needmat1 = Mat_Manager.instance.AdvanceMatData_Manager[RARE].mat1;
        needmat2 = Mat_Manager.instance.AdvanceMatData_Manager[RARE].mat2;
        needmat1_num = Mat_Manager.instance.AdvanceMatData_Manager[RARE].mat1_num;
        needmat2_num = Mat_Manager.instance.AdvanceMatData_Manager[RARE].mat2_num;
        nowmat1_have = Singleton<DataManager>.Instance.gameData.material[needmat1];
        nowmat2_have = Singleton<DataManager>.Instance.gameData.material[needmat2];
        Sprite_AD_MAT1.spriteName = "m_" + needmat1;
        Sprite_AD_MAT2.spriteName = "m_" + needmat2;
        if (needmat1_num <= nowmat1_have)
        {
            Label_AD_MAT1.color = Color.green;
        }
        else
        {
            Label_AD_MAT1.color = Color.red;
        }

        if (needmat2_num <= nowmat2_have)
        {
            Label_AD_MAT2.color = Color.green;
        }
        else
        {
            Label_AD_MAT2.color = Color.red;
        }
        Label_AD_MAT1.text = nowmat1_have + "/" + needmat1_num;
        Label_AD_MAT2.text = nowmat2_have + "/" + needmat2_num;
    }

    void tomaterial()
    {
        EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
        // State 4 hides everything except the material panel.
        WeaponState = 4;
        SETUI();
    }

    void toadvance()
    {
        Debug.Log("ADVANCE");
        EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
        // This only opens the advance panel and computes the needs; nothing is spent until
        // toadvanceend.
        WeaponState = 2;
        SETUI();
        SetAdvanceUI();
        UIEF_W_Script.instance.Make_EF_Box(0);
    }

    IEnumerator Cor_Advance()
    {
        // Materials are spent, the slot's weapon is replaced and its level is reset to 0, and all
        // of this is saved before the first wait.
        Singleton<DataManager>.Instance.gameData.material[needmat1] -= needmat1_num;
        Singleton<DataManager>.Instance.gameData.material[needmat2] -= needmat2_num;

        int WEAPON_NUM_ = Singleton<DataManager>.Instance.gameData.WeaponHave[SelectedW_I_Num];
        int WEAPON_RARE_ = DataTableManager.Instance.refWeapon[WEAPON_NUM_].ITEM_RARITY;

        // The new weapon is drawn at one rarity above the weapon it replaces.
        int getweaponnum = DataBaseScript.instance.WeaponDraw((WEAPON_RARE_ + 1), 60);
        Debug.Log("GET WEAPON :" + getweaponnum);

        Singleton<DataManager>.Instance.gameData.WeaponHave[SelectedW_I_Num] = getweaponnum;
        Singleton<DataManager>.Instance.gameData.WeaponLv[SelectedW_I_Num] = 0;
        Singleton<DataManager>.Instance.SaveData();

        // State 3 hides every panel during the 2.5 seconds of hit effects (1 + 1 + 0.5).
        WeaponState = 3;
        SETUI();

        W_Cam_Animator.SetBool("View", true);
        EffectManager.instance.AudioPlay(5);
        Instantiate(EF_HIT);
        yield return new WaitForSeconds(1);
        Instantiate(EF_HIT);
        yield return new WaitForSeconds(1);
        Instantiate(EF_HIT);
        yield return new WaitForSeconds(0.5f);
        Instantiate(EF_HIT_END);
        EffectManager.instance.AudioPlay(7);
        W_Cam_Animator.SetBool("View", false);

        WeaponState = 0;
        SetBagUI();
        // Reselecting the same slot refreshes the labels, model, buttons and prices for the newly
        // drawn weapon.
        SelectWeapon(SelectedW_I_Num);

        SETUI();

        // The achievement depends on the rarity before the advance: rarity 2 gives 1, 3 gives 2, 4
        // gives 3 and 5 gives 4. Any other rarity gives none.
        switch (WEAPON_RARE_)
        {
            case 2:
                SocialManager.instance.AchieveEnd(1);
            break;

            case 3:
                SocialManager.instance.AchieveEnd(2);
            break;

            case 4:
                SocialManager.instance.AchieveEnd(3);
            break;

            case 5:
                SocialManager.instance.AchieveEnd(4);
            break;
        }
    }

    void toadvanceend()
    {
        // Both materials must be sufficient, checked against the counts stored by SetAdvanceUI.
        // The coroutine is started by its name, so the method must keep the name Cor_Advance.
        if ((needmat1_num <= nowmat1_have) && (needmat2_num <= nowmat2_have))
        {
            Debug.Log("toadvance");

            StartCoroutine("Cor_Advance");
            SocialManager.instance.AchieveEnd(11);
        }
        else
        {
            EffectManager.instance.AudioPlay(AUDIOFILE.SOUND_CANCEL);
            string Outstring_ = (DataTableManager.Instance.GetLanguageData(158));
            EffectManager.instance.SystemMessage(Outstring_, 2);
        }
    }

    void toupgrade_first()
    {
        // Only compares gold with the stored Price_Upgrade. The gold is taken later, by toupgrade
        // or upgradefail.
        if (Singleton<DataManager>.Instance.gameData.gold >= Price_Upgrade)
        {
            StartCoroutine("Cor_Upgrade");
            UIEF_W_Script.instance.Make_EF_Box(0);
        }
        else
        {
            EffectManager.instance.AudioPlay(AUDIOFILE.SOUND_CANCEL);
            EffectManager.instance.MakeNotenough(0);
            UIEF_W_Script.instance.Make_EF_Box(0);
        }
    }

    /// <summary>
    /// WeaponUpgrade_ decides the outcome before the effects play. A return of 1 counts as success
    /// and any other value as failure, and the price is charged in both cases.
    /// </summary>
    IEnumerator Cor_Upgrade()
    {
        WeaponState = 3;
        SETUI();

        W_Cam_Animator.SetBool("View", true);
        EffectManager.instance.AudioPlay(5);

        int weaponnum_ = Singleton<DataManager>.Instance.gameData.WeaponHave[SelectedW_I_Num];
        int weaponlv_ = Singleton<DataManager>.Instance.gameData.WeaponLv[SelectedW_I_Num];
        int sucess_ = DataBaseScript.instance.WeaponUpgrade_(weaponnum_, weaponlv_);
        Instantiate(EF_HIT);
        yield return new WaitForSeconds(1);
        Instantiate(EF_HIT);
        yield return new WaitForSeconds(1);
        Instantiate(EF_HIT);
        yield return new WaitForSeconds(0.5f);
        if (sucess_ == 1)
        {
            Instantiate(UI_UPGRADE_SUCCESS);
            toupgrade();
            string Outstring_ = (DataTableManager.Instance.GetLanguageData(156));
            EffectManager.instance.SystemMessage(Outstring_, 4);
        }
        else
        {
            Instantiate(UI_UPGRADE_FAIL);
            upgradefail();
            string Outstring_ = (DataTableManager.Instance.GetLanguageData(157));
            EffectManager.instance.SystemMessage(Outstring_, 4);
        }
        // Keeps the result visible for 2 seconds before the camera returns and the normal panels
        // come back.
        yield return new WaitForSeconds(2);

        W_Cam_Animator.SetBool("View", false);

        WeaponState = 0;
        SetBagUI();
        SelectWeapon(SelectedW_I_Num);

        SETUI();
    }

    void upgradefail()
    {
        // A failure still charges the full upgrade price. The level stays the same and only a
        // local save is made.
        Singleton<DataManager>.Instance.gameData.gold -= Price_Upgrade;
        Singleton<DataManager>.Instance.SaveData();
    }

    void toupgrade()
    {
        // A success charges gold, raises the slot's level by one, and saves both locally and to
        // the cloud. Once the level reaches 10, the next refresh swaps the upgrade button for
        // advance.
        Singleton<DataManager>.Instance.gameData.gold -= Price_Upgrade;
        Singleton<DataManager>.Instance.gameData.WeaponLv[SelectedW_I_Num]++;
        Singleton<DataManager>.Instance.SaveData();
        Singleton<DataManager>.Instance.SaveData_Cloud();
        SocialManager.instance.AchieveEnd(12);
    }

    void SetBagUI() //*무기 인벤토리 표시 UI 세팅*
    {
        // Shows only the page at SelectedW_B_Num and writes a counter that starts at one. With 3
        // pages and index 0, the label reads "(1/3)".
        for (int i = 0; i < UI_B_INVEN.Length; i++)
        {
            UI_B_INVEN[i].SetActive(false);
        }
        UI_B_INVEN[SelectedW_B_Num].SetActive(true);
        Label_B_Num.text = "(" + (SelectedW_B_Num + 1) + "/" + UI_B_INVEN.Length + ")";
        CheckBTNRIGHTLEFT();
    }

    void SelectWeapon(int invennum) //무기 선택
    {
        // SelectWeaponData, SetPrice and CheckBTNSELECTEQUIPUPGRADE all read SelectedW_I_Num, so
        // it is assigned first. The model is then updated through SetWeaponSet on ObejctWeapon,
        // using the weapon id stored in the slot.
        SelectedW_I_Num = invennum;
        SelectWeaponData();
        SetBagUI();
        int inwpn = Singleton<DataManager>.Instance.gameData.WeaponHave[invennum];
        ObejctWeapon.SendMessage("SetWeaponSet", inwpn);
        CheckBTNSELECTEQUIPUPGRADE();
        SetPrice();
    }

    void SelectWeaponData() // 무기 선택 BASIC 세팅
    {
        int sv = Singleton<DataManager>.Instance.gameData.WeaponHave[SelectedW_I_Num];
        int slv = Singleton<DataManager>.Instance.gameData.WeaponLv[SelectedW_I_Num];

        string Item_Name = DataTableManager.Instance.refWeapon[sv].ITEM_NAME;
        int Item_Limit = DataTableManager.Instance.refWeapon[sv].ITEM_LVLIMIT;
        int Item_DPS = DataTableManager.Instance.refWeapon[sv].ITEM_DPS;
        int Item_DAMAGE = DataTableManager.Instance.refWeapon[sv].ITEM_DAMAGE;
        float Item_SPEED = DataTableManager.Instance.refWeapon[sv].ITEM_ATSPEED;
        int Item_Skill = DataTableManager.Instance.refWeapon[sv].ITEM_SP_NUM;
        int Item_Star = DataTableManager.Instance.refWeapon[sv].ITEM_RARITY;

        float[] TempAbilityArray;
        // The damage shown comes from DataGet_Weapon for this weapon and level. DPS is that damage
        // divided by the attack speed, and speed is shown as 25 divided by it. Example: damage 100
        // at speed 0.5 shows DPS 200 and speed 50.
        TempAbilityArray = DataBaseScript.instance.DataGet_Weapon(sv, slv);
        int cal_DPS = (int)(TempAbilityArray[0] / Item_SPEED);

        Label_Plus.text = "+" + slv;
        Label_ItemName.text = "" + Item_Name;
        Label_LimitLv.text = "" + Item_Limit;
        Label_Dps.text = "" + cal_DPS;
        Label_Damage.text = "" + (int)TempAbilityArray[0];
        Label_AttackSpeed.text = "" + (int)(25 / Item_SPEED);
        Label_Speacial.text = "" + DataBaseScript.instance.DataGet_Text_WeaponSkill(Item_Skill);
        // Skill id 0 shows in grey and any other id in green.
        if (Item_Skill == 0)
        {
            Label_Speacial.color = Color.gray;
        }
        else
        {
            Label_Speacial.color = Color.green;
        }
        // All five stars are cleared before the rarity stars are filled, so a weapon of lower
        // rarity does not keep stars from the one shown before it.
        for (int i = 0; i < 5; i++)
        {
            Sprite_Star[i].spriteName = "star_empty";
        }
        for (int i = 0; i < Item_Star; i++)
        {
            Sprite_Star[i].spriteName = "star_full";
        }
    }

    void tobreak()
    {
         
        // Reloading first replaces the in-memory gameData with the saved copy before the break is
        // applied.
        Singleton<DataManager>.Instance.LoadData();
        int WEAPONNUM = Singleton<DataManager>.Instance.gameData.WeaponHave[SelectedW_I_Num];
        int RARE = DataTableManager.Instance.refWeapon[WEAPONNUM].ITEM_RARITY;

        // The weapon's rarity decides how many silver and gold keys the break gives.
        int[] GET_KEYNUM_ = DataBaseScript.instance.DataGet_Key_Break(RARE);
        int Sliver_ = GET_KEYNUM_[0];
        int Gold_ = GET_KEYNUM_[1];
        EffectManager.instance.SystemMessage_KeyGet(Sliver_, Gold_);
        
        Singleton<DataManager>.Instance.gameData.Sliver_Key += Sliver_;
        Singleton<DataManager>.Instance.gameData.Gold_Key += Gold_;
        // Removes the selected slot by copying all 100 entries, moving every later slot down one
        // place, and setting slot 99 to 0. Example: breaking slot 2 moves slots 3 to 99 into 2 to
        // 98.
        int[] TEMPWEAPONHAVE_ = new int[100];
        int[] TEMPWEAPONLV_ = new int[100];
        for (int i = 0; i < 100; i++)
        {
            TEMPWEAPONHAVE_[i] = Singleton<DataManager>.Instance.gameData.WeaponHave[i];
            TEMPWEAPONLV_[i] = Singleton<DataManager>.Instance.gameData.WeaponLv[i];
        }
        for (int i = SelectedW_I_Num; i < (100 - 1); i++)
        {
            TEMPWEAPONHAVE_[i] = Singleton<DataManager>.Instance.gameData.WeaponHave[(i + 1)];
            TEMPWEAPONLV_[i] = Singleton<DataManager>.Instance.gameData.WeaponLv[(i + 1)];
        }
        TEMPWEAPONHAVE_[99] = 0;
        TEMPWEAPONLV_[99] = 0;

        Singleton<DataManager>.Instance.gameData.WeaponHave = TEMPWEAPONHAVE_;
        Singleton<DataManager>.Instance.gameData.WeaponLv = TEMPWEAPONLV_;
        Singleton<DataManager>.Instance.SaveData();

        // Selection goes back to slot 0, because the removed index now holds the next weapon.
        SelectedW_I_Num = 0;
        SelectedW_B_Num = 0;
        SetBagUI();
        SelectWeapon(0);
        EffectManager.instance.AudioPlay(9);
        // Started by name. WaitBreakWeapon hides the model and all panels for 3 seconds, then tox
        // restores state 0.
        StartCoroutine("WaitBreakWeapon");
        UIEF_W_Script.instance.Make_EF_Box(0);
    }

    IEnumerator WaitBreakWeapon()
    {
        ObejctWeapon.SetActive(false);
        WeaponState = 5;
        SETUI();
        
        yield return new WaitForSeconds(3);
        ObejctWeapon.SetActive(true);
        tox();
    }

    /// <summary>
    /// Uses the Price_Sell that SetPrice stored for the selected weapon; the message keeps that
    /// price, since the selection changes before it is shown.
    /// </summary>
    void tosell_end()
    {
        //판매금액+
        Singleton<DataManager>.Instance.gameData.gold += Price_Sell;
        int Sold_ = Price_Sell;

        // Uses the same slot removal as tobreak: later slots move down one and slot 99 becomes 0,
        // but no keys are given.
        int[] TEMPWEAPONHAVE_ = new int[100];
        int[] TEMPWEAPONLV_ = new int[100];
        for (int i = 0; i < 100; i++)
        {
            TEMPWEAPONHAVE_[i] = Singleton<DataManager>.Instance.gameData.WeaponHave[i];
            TEMPWEAPONLV_[i] = Singleton<DataManager>.Instance.gameData.WeaponLv[i];
        }
        for (int i = SelectedW_I_Num; i < (100 - 1); i++)
        {
            TEMPWEAPONHAVE_[i] = Singleton<DataManager>.Instance.gameData.WeaponHave[(i + 1)];
            TEMPWEAPONLV_[i] = Singleton<DataManager>.Instance.gameData.WeaponLv[(i + 1)];
        }
        TEMPWEAPONHAVE_[99] = 0;
        TEMPWEAPONLV_[99] = 0;
        Singleton<DataManager>.Instance.gameData.WeaponHave = TEMPWEAPONHAVE_;
        Singleton<DataManager>.Instance.gameData.WeaponLv = TEMPWEAPONLV_;
        Singleton<DataManager>.Instance.SaveData();

        SelectedW_I_Num = 0;
        SelectedW_B_Num = 0;
        SetBagUI();
        SelectWeapon(0);
        EffectManager.instance.AudioPlay(AUDIOFILE.SOUND_SYSTEM);
        // tox returns from the sell panel to state 0 and also plays the button sound after the
        // system sound.
        tox();
        string Outstring_ = string.Empty + DataTableManager.Instance.GetLanguageData(62) + " +" + Sold_;
        EffectManager.instance.SystemMessage(Outstring_, 6);
    }

    void tosell()
    {
        // This only opens the sell confirmation; gold and inventory change in tosell_end.
        WeaponState = 1;
        SETUI();
        EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
        UIEF_W_Script.instance.Make_EF_Box(0);
    }

    void tox()
    {
        WeaponState = 0;
        SETUI();
        EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
        UIEF_W_Script.instance.Make_EF_Box(0);
    }

    void toequip()
    {
        // Moves the selected weapon to slot 0 and shifts the slots before it up by one, keeping
        // the rest in place. Example: equipping slot 3 turns A,B,C,D,E into D,A,B,C,E. Equipping
        // slot 0 leaves the arrays unchanged.
        int[] TEMPWEAPONHAVE_ = new int[100];
        int[] TEMPWEAPONLV_ = new int[100];
        for (int i = 0; i < 100; i++)
        {
            TEMPWEAPONHAVE_[i] = Singleton<DataManager>.Instance.gameData.WeaponHave[i];
            TEMPWEAPONLV_[i] = Singleton<DataManager>.Instance.gameData.WeaponLv[i];
        }
        TEMPWEAPONHAVE_[0] = Singleton<DataManager>.Instance.gameData.WeaponHave[SelectedW_I_Num];
        TEMPWEAPONLV_[0] = Singleton<DataManager>.Instance.gameData.WeaponLv[SelectedW_I_Num];
        for (int i = 1; i <= SelectedW_I_Num; i++)
        {
            TEMPWEAPONHAVE_[i] = Singleton<DataManager>.Instance.gameData.WeaponHave[i - 1];
            TEMPWEAPONLV_[i] = Singleton<DataManager>.Instance.gameData.WeaponLv[i - 1];
        }

        Singleton<DataManager>.Instance.gameData.WeaponHave = TEMPWEAPONHAVE_;
        Singleton<DataManager>.Instance.gameData.WeaponLv = TEMPWEAPONLV_;
        Singleton<DataManager>.Instance.SaveData();

        SelectedW_I_Num = 0;
        SelectedW_B_Num = 0;
        SetBagUI();
        SelectWeapon(0);
        EffectManager.instance.AudioPlay(AUDIOFILE.BTN_SOUND);
        UIEF_W_Script.instance.Make_EF_Box(0);
    }
}
