/*
 * Draws one stage button and forwards clicks on it. SetButtonStage builds the label, reads the
 * highest cleared stage for SelectMap_New.Difficult_Int, and sets the sprite, the marks and
 * ActiveStage. OnClick checks ActiveStage before sending. Start draws once and sets FirstRun, so
 * the OnEnable that runs before Start skips the redraw and later enables refresh it. Input events
 * reach Send only when trigger names that event, and Send passes Stage_Num as the argument.
 */
using UnityEngine;

/// <summary>
/// Sends a message to the remote object when something happens.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class BTN_STAGE_N : MonoBehaviour 
{
	public int Stage_Num;
	public UISprite Sprite_Btn;
	public UILabel Label_Stage;
	public GameObject OB_CLEAR;
	public GameObject OB_LOCK;
	public GameObject OB_FIGHT;
	
	private bool ActiveStage;
	private bool FirstRun = false;
	
	public GameObject target;
	public string functionName;
	public Trigger trigger;
	public bool includeChildren;
	
	private bool mStarted;

	/// <summary>
	/// Stage label: multiples of 10 read "BOSS", otherwise tens+1 and ones. For example, 23 reads
	/// "3-3".
	/// </summary>
	void SetButtonStage()
	{
		// Adding 10 raises the tens digit by one and leaves the ones digit unchanged, since
		// (n+10)%10 equals n%10.
		string stagenum1 = ((Stage_Num+10)/10)+string.Empty;
		string stagenum2 = ((Stage_Num+10)%10)+string.Empty;
		if(Stage_Num%10==0)
		{
			stagenum1 = string.Empty; stagenum2 = string.Empty; Label_Stage.text = "BOSS";
		}
		else
		{
			Label_Stage.text = stagenum1+"-"+stagenum2;
		}
		// A difficulty outside 0-4 leaves maxstage 0, so stage 1 shows as the next fight and every
		// stage above it is locked.
		int maxstage=0;
		switch (SelectMap_New.Difficult_Int)
		{
		case 0: maxstage=Singleton<DataManager>.Instance.gameData.Maxstageclear; break;
		case 1: maxstage=Singleton<DataManager>.Instance.gameData.Maxstageclear_normal; break;
		case 2: maxstage=Singleton<DataManager>.Instance.gameData.Maxstageclear_hard; break;
		case 3: maxstage=Singleton<DataManager>.Instance.gameData.Maxstageclear_hell; break;
		case 4: maxstage=Singleton<DataManager>.Instance.gameData.Maxstageclear_firehell; break;
		}
		// maxstage is the last cleared stage, so Stage_Num = maxstage+1 is the next to fight,
		// lower numbers are cleared, and higher ones are locked.
		if(maxstage==Stage_Num-1)
		{
			Sprite_Btn.spriteName = "ButtonPressed_Blue";
			ActiveStage =true;
			OB_CLEAR.SetActive(false);
			OB_LOCK.SetActive(false);
			OB_FIGHT.SetActive(true);
		}
		else if(maxstage>Stage_Num-1)
		{
			Sprite_Btn.spriteName = "ButtonPressed_Green";
			ActiveStage =true;
			OB_CLEAR.SetActive(true);
			OB_LOCK.SetActive(false);
			OB_FIGHT.SetActive(false);
		}
		else
		{
			Sprite_Btn.spriteName = "ButtonDefault";
			ActiveStage =false;
			OB_CLEAR.SetActive(false);
			OB_LOCK.SetActive(true);
			OB_FIGHT.SetActive(false);
		}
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
		// The hover check runs before the redraw. With trigger OnMouseOut, enabling a button that
		// is not highlighted sends its message at once.
		if (mStarted) OnHover(UICamera.IsHighlighted(gameObject));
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

	/// <summary>
	/// Locked stages only play a sound and send nothing.
	/// </summary>
	void OnClick ()
	{
		if (enabled && trigger == Trigger.OnClick)
		{
			if(ActiveStage)
			{Send();}
			else
			{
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
		// A null target falls back to this object and is stored, so later sends reuse it.
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			// GetComponentsInChildren includes the target itself, so the target also receives the
			// message.
			Transform[] transforms = target.GetComponentsInChildren<Transform>();

			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
				Transform t = transforms[i];
				// DontRequireReceiver skips objects that have no method named functionName without
				// raising an error.
				t.gameObject.SendMessage(functionName, Stage_Num, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			target.SendMessage(functionName, Stage_Num, SendMessageOptions.DontRequireReceiver);
		}
	}
}
