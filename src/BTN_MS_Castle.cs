/*
 * Shows one ten-stage group on the map-select screen for the chosen difficulty and sends Stage_Num
 * when it is clicked. SetButtonStage reads the cleared-stage count for SelectMap_New.Difficult_Int
 * from gameData. It treats the button as starting at stage Stage_Num × 10 and from that sets the
 * lock, stars, boss or clear marker, portal and label. Start draws the button first, and later
 * enables redraw it. Clicking a locked group plays a cancel sound instead of calling Send.
 */
using UnityEngine;

/// <summary>
/// Sends a message to the remote object when something happens.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class BTN_MS_Castle : MonoBehaviour 
{
	/// <summary>
	/// Zero-based group index. The label shows Stage_Num + 1, and the group starts at Stage_Num ×
	/// 10.
	/// </summary>
	public int Stage_Num;
	public GameObject StarOb;
	public GameObject OB_BOSS;
	public GameObject OB_CLEAR;
	public GameObject OB_PORTAL;
	public GameObject OB_LOCK;
	
	public UISprite Sprite_Btn;
	public GameObject this_btn;
	/// <summary>
	/// Written by SetButtonStage. OnClick sends only while it is true.
	/// </summary>
	private bool ActiveStage;
	public UILabel Label_Stage;
	private bool FirstRun = false;
	
	public GameObject target;
	public string functionName;
	public Trigger trigger;
	public bool includeChildren;
	
	private bool mStarted;
	
	void SetButtonStage()
	{
		int maxstage=0;
		// A Difficult_Int outside 0 to 4 leaves maxstage at 0, so only group 0 unlocks.
		switch (SelectMap_New.Difficult_Int)
		{
		case 0: maxstage=Singleton<DataManager>.Instance.gameData.Maxstageclear; break;
		case 1: maxstage=Singleton<DataManager>.Instance.gameData.Maxstageclear_normal; break;
		case 2: maxstage=Singleton<DataManager>.Instance.gameData.Maxstageclear_hard; break;
		case 3: maxstage=Singleton<DataManager>.Instance.gameData.Maxstageclear_hell; break;
		case 4: maxstage=Singleton<DataManager>.Instance.gameData.Maxstageclear_firehell; break;
		}
		// With maxstage 23, groups 0 to 2 unlock, while group 3 needs 30 and stays locked.
		if(Stage_Num*10<=maxstage)
		{
			this_btn.SetActive(true);
			OB_LOCK.SetActive(false);
			ActiveStage =true;
			Label_Stage.gameObject.SetActive(true);
			StarOb.SetActive(true);
			// cc counts the stages cleared past the group start. Under 2 gives zero stars, 2 to 4
			// one, 5 to 8 two and 9 or more three. With maxstage 23, group 1 has cc 13 and gets
			// three stars, and group 2 has cc 3 and gets one.
			int cc = maxstage-Stage_Num*10;
			int starnum =0;
			if(cc<2)
			{
				starnum=0;
			}
			else if(cc>=2 && cc<5)
			{
				starnum=1;
			}
			else if(cc>=5 && cc<9)
			{
				starnum=2;
			}
			else
			{
				starnum=3;
			}
			// The star count goes by message, and nothing fails if StarOb has no SetStar.
			StarOb.SendMessage("SetStar",starnum,SendMessageOptions.DontRequireReceiver);
		}
		else
		{
			this_btn.SetActive(false);
			OB_LOCK.SetActive(true);
			ActiveStage =false;
			Label_Stage.gameObject.SetActive(false);
			StarOb.SetActive(false);
		}
		
		// The portal appears only on the group equal to MAPNUM, and only when the saved
		// "DIFFICULT" pref matches the difficulty being shown.
		if(SelectMap_New.instance.MAPNUM == Stage_Num && PlayerPrefs.GetInt("DIFFICULT")== SelectMap_New.Difficult_Int)
		{
			OB_PORTAL.SetActive(true);
		}else
		{
			OB_PORTAL.SetActive(false);
		}
		
		
		
		// A group counts as cleared once the next group's start is reached. With maxstage 23,
		// groups 0 and 1 show the clear marker and group 2 shows the boss.
		if((Stage_Num+1)*10<=maxstage)
		{
			OB_BOSS.SetActive(false);
			OB_CLEAR.SetActive(true);
		}
		else
		{
			OB_BOSS.SetActive(true);
			OB_CLEAR.SetActive(false);
		}
		Label_Stage.text = string.Empty+ (Stage_Num+1);
	}
	
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}
	
	void Start ()
	{
		mStarted = true;
		SetButtonStage();
		FirstRun = true;
	}

	void OnEnable ()
	{
		if (mStarted) OnHover(UICamera.IsHighlighted(gameObject));
		// FirstRun is still false on the first enable, so Start does the first draw. Later enables
		// pick up the current save data.
		if(FirstRun) SetButtonStage();
	}
	
	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if (isOver && trigger == Trigger.OnMouseOver ||
				!isOver && trigger == Trigger.OnMouseOut)
			{
				Send();
			}
		}
	}

	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if (isPressed && trigger == Trigger.OnPress ||
				!isPressed && trigger == Trigger.OnRelease)
				Send();
		}
	}

	void OnSelect (bool isSelected)
	{
		if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
			OnHover(isSelected);
	}

	void OnClick ()
	{
		if (enabled && trigger == Trigger.OnClick)
		{
			if(ActiveStage)
			{Send();}
			else
			{
				// A locked group gives only audio feedback.
				EffectManager.instance.AudioPlay(AUDIOFILE.SOUND_CANCEL); 
				
				
			}
		}
		
	}
	

	void OnDoubleClick ()
	{
		if (enabled && trigger == Trigger.OnDoubleClick) Send();
	}

	void Send ()
	{
		if (string.IsNullOrEmpty(functionName)) return;
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			Transform[] transforms = target.GetComponentsInChildren<Transform>();

			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
				Transform t = transforms[i];
				t.gameObject.SendMessage(functionName, Stage_Num, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			target.SendMessage(functionName, Stage_Num, SendMessageOptions.DontRequireReceiver);
		}
	}
}
