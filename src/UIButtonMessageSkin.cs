/*
 * Forwards NGUI input events as a message carrying Skin_Num, and draws its skin tile from the
 * saved, previewed and owned state. Start draws the tile once and later OnEnable calls redraw it.
 * Each input handler calls Send only for the event chosen in trigger.
 */
using UnityEngine;

/// <summary>
/// Sends a message to the remote object when something happens.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class UIButtonMessageSkin : MonoBehaviour
{
	public enum Trigger
	{
		OnClick,
		OnMouseOver,
		OnMouseOut,
		OnPress,
		OnRelease,
		OnDoubleClick,
	}
	
	public int Skin_Num;
	/// <summary>
	/// Stays true until SetButtonSkin first runs, so OnEnable does not draw before Start.
	/// </summary>
	bool First = true;
	
	public UISprite Sprite_Flame;
	public GameObject Ob_Select;
	public UISprite Sprite_Skin;
	public UILabel Label_Lv;
	public GameObject Ob_Lock;
	public bool ActiveSkin = false;
	
	void SetButtonSkin()
	{
		First = false;
		// Ob_Select marks the saved "Skin", and the green frame marks the index Skin_ScirptBox is
		// previewing, which needs Skin_ScirptBox.instance to be set.
		if(Skin_Num==PlayerPrefs.GetInt("Skin"))
		{
			Ob_Select.SetActive(true);
		}else{
			Ob_Select.SetActive(false);
		}
		
		if(Skin_ScirptBox.instance.State_Skin==Skin_Num)
		{
			Sprite_Flame.color = Color.green;
		}else{
			Sprite_Flame.color = Color.white;
		}
		
		if(Singleton<DataManager>.Instance.gameData.SkinHave[Skin_Num])
		{
			Ob_Lock.SetActive(false);
			Sprite_Skin.color = Color.white;
		}else{
			Ob_Lock.SetActive(true);
			Sprite_Skin.color = Color.gray;
		}
		
		// With ActiveSkin false the lock stays hidden even for an unowned skin.
		if(!ActiveSkin)
		{
			Ob_Lock.SetActive(false);
		}
	}
	
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren = false;
	
	bool mStarted = false;
	
	void Start () { mStarted = true; SetButtonSkin(); }
	
	void OnEnable () { if (mStarted) OnHover(UICamera.IsHighlighted(gameObject)); 
		if(!First){SetButtonSkin();}
	}
	
	void OnHover (bool isOver)
	{
		if (enabled)
		{
			if ((isOver && trigger == Trigger.OnMouseOver) ||
			    (!isOver && trigger == Trigger.OnMouseOut ))
			{
				Send();
			}
		}
	}
	
	void OnPress (bool isPressed)
	{
		if (enabled)
		{
			if ((isPressed && trigger == Trigger.OnPress) ||
			    (!isPressed && trigger == Trigger.OnRelease ))
			{
				Send();
			}
		}
	}
	
	void OnSelect (bool isSelected)
	{
		if (enabled)
		{
			// Losing selection counts as hover off; gaining selection counts as hover on only
			// under the controller scheme.
			if (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller)
				OnHover(isSelected);
		}
	}
	
	void OnClick ()
	{
		// Of all the triggers, only click also requires ActiveSkin.
		if (enabled && trigger == Trigger.OnClick && ActiveSkin)
		{
			Send();
		}
	}
	
	void OnDoubleClick ()
	{
		if (enabled && trigger == Trigger.OnDoubleClick)
		{
			Send();
		}
	}
	
	void Send()
	{
		if (string.IsNullOrEmpty(functionName))
		{
			return;
		}

		// A null target falls back to this object and stays stored.
		if (target == null)
			target = gameObject;

		if (includeChildren)
		{
			// GetComponentsInChildren includes target itself and, by default, only active
			// children.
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
