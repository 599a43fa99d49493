/*
 * Shows one shield slot of a selection list and sends Skin_Num when it is clicked. SetButtonSkin
 * marks the slot selected when Skin_Num equals the saved "Skill_1" pref. It reads
 * gameData.ShieldHave and ShieldLv at Skin_Num to show either a level label or a lock with a
 * grayed sprite. Start draws the slot, and the First flag it clears lets later OnEnable calls
 * redraw.
 */
using UnityEngine;

/// <summary>
/// Sends a message to the remote object when something happens.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class BTN_SKILL : MonoBehaviour 
{
	public int Skin_Num;
	
	public UISprite Sprite_Flame;
	public GameObject Ob_Select;
	public UISprite Sprite_Skin;
	public UILabel Label_Lv;
	public GameObject Ob_Lock;
	public UISprite Sprite_Glow;
	
	/// <summary>
	/// When false, the lock overlay is forced hidden and clicks send nothing.
	/// </summary>
	public bool ActiveSkin;
	
	public GameObject target;
	public string functionName;
	public Trigger trigger;
	public bool includeChildren;
	
	private bool mStarted;
	private bool First=true;
	
	void SetButtonSkin()
	{
		// Clearing First here is what lets OnEnable redraw on later enables.
		First =false;
		if(Skin_Num == PlayerPrefs.GetInt("Skill_1"))
		{
			Ob_Select.SetActive(true);
		}
		else
		{
			Ob_Select.SetActive(false);
		}
		
		// Indexed straight by Skin_Num, so slot 0 reads ShieldHave[0] and ShieldLv[0].
		if(Singleton<DataManager>.Instance.gameData.ShieldHave[Skin_Num] == true)
		{
			Ob_Lock.SetActive(false);
			Label_Lv.gameObject.SetActive(true);
			// A level of 2 shows as "+2".
			Label_Lv.text = "+" + Singleton<DataManager>.Instance.gameData.ShieldLv[Skin_Num];
			Sprite_Skin.color = Color.white;
		}
		else
		{
			Ob_Lock.SetActive(true);
			Label_Lv.gameObject.SetActive(false);
			Sprite_Skin.color = Color.gray;
		}
		// Runs after the ownership branch. It overrides only the lock visibility, so the label and
		// gray tint stay as that branch set them.
		if(ActiveSkin == false)
		{
			Ob_Lock.SetActive(false);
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
		SetButtonSkin();
	}

	void OnEnable ()
	{
		if (mStarted) OnHover(UICamera.IsHighlighted(gameObject));
		// First stays true until Start calls SetButtonSkin, so the first enable skips the redraw.
		if(First==false)
		{
			SetButtonSkin();
		}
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
		if (enabled && trigger == Trigger.OnClick && ActiveSkin==true)
		{
			Send();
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
				t.gameObject.SendMessage(functionName, Skin_Num, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			target.SendMessage(functionName, Skin_Num, SendMessageOptions.DontRequireReceiver);
		}
	}
}
