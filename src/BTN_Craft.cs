/*
 * Draws one recipe slot of the crafting grid and forwards input as a message that carries its num.
 * SETUI combines Type and num into a row of DataTableManager.refCraft at num + 100 × Type. From
 * that row it sets the item sprite and shows the lock overlay when the matching ownership flag in
 * gameData is false. It tints the frame green when Craft_Script.instance has this slot selected.
 * Start draws the slot and then sets FirstRun, so only later OnEnable calls redraw it. The NGUI
 * callbacks pass through Send, which SendMessages functionName with num.
 */
using UnityEngine;

/// <summary>
/// Sends a message to the remote object when something happens.
/// </summary>

[AddComponentMenu("NGUI/Interaction/Button Message")]
public class BTN_Craft : MonoBehaviour 
{
	/// <summary>
	/// Category index. Cases 0 to 3 check SkinHave, ShieldHave, HelmetHave and WingHave.
	/// </summary>
	public int Type;
	/// <summary>
	/// Position within the category. It is added to 100 × Type to pick the refCraft row, and it is
	/// also the value Send passes on.
	/// </summary>
	public int num;
	public UISprite Sprite_Item;
	public UISprite Sprite_Color;
	public UISprite Sprite_Flame;
	public GameObject Ob_Lock;
	public GameObject Ob_Active;
	public GameObject Ob_Deactive;
	/// <summary>
	/// When false, SETUI shows only Ob_Deactive with a gray frame, and OnClick sends nothing.
	/// </summary>
	public bool ACTIVE_BUTTON;
	/// <summary>
	/// False during the first OnEnable, which runs before Start, so that first enable leaves the
	/// drawing to Start.
	/// </summary>
	private bool FirstRun;
	
	public GameObject target;
	public string functionName;
	public Trigger trigger;
	public bool includeChildren;
	
	private bool mStarted;
	
	void SETUI()
	{
		if(ACTIVE_BUTTON ==true)
		{
			Ob_Active.SetActive(true);
			Ob_Deactive.SetActive(false);
			
			bool have_item = false;
			int itenum = 0;
			int	trans_item_num=0;
			string sort =string.Empty;
			int sprite_offset = 0;
			switch (Type)
			{
			case 0: 
				itenum = num;
				// Skins use C_GETITEMNUM as the sprite suffix unchanged; the other categories
				// subtract 1 through sprite_offset. For example, shield item 3 gives "s2".
				sort = "PS";
				sprite_offset = 0;
				// C_GETITEMNUM counts from 1 while the ownership arrays count from 0. A value of 3
				// reads SkinHave[2].
				trans_item_num = DataTableManager.Instance.refCraft[itenum].C_GETITEMNUM;
				if(Singleton<DataManager>.Instance.gameData.SkinHave[trans_item_num-1]==true)
				{have_item = true;}
				else{have_item = false;}
				break;
			case 1: 
				// Each category owns its own block of 100 refCraft rows. Shield slot 4 reads row
				// 104, and helmet slot 4 would read row 204.
				itenum = num+100;
				sort = "s";
				sprite_offset=-1;
				trans_item_num = DataTableManager.Instance.refCraft[itenum].C_GETITEMNUM;
				if(Singleton<DataManager>.Instance.gameData.ShieldHave[trans_item_num-1]==true)
				{have_item = true;}
				else{have_item = false;}
				break;
			case 2: 
				itenum = num+200;
				sort = "c";
				sprite_offset=-1;
				trans_item_num = DataTableManager.Instance.refCraft[itenum].C_GETITEMNUM;
				if(Singleton<DataManager>.Instance.gameData.HelmetHave[trans_item_num-1]==true)
				{have_item = true;}
				else{have_item = false;}
				break;
			case 3: 
				itenum = num+300;
				sort = "w";
				sprite_offset=-1;
				trans_item_num = DataTableManager.Instance.refCraft[itenum].C_GETITEMNUM;
				if(Singleton<DataManager>.Instance.gameData.WingHave[trans_item_num-1]==true)
				{have_item = true;}
				else{have_item = false;}
				break;
			case 4: 
				break;
				
			}
			
			// Adding string.Empty turns the number into text. A helmet row with C_GETITEMNUM 5
			// gives "c" + 4, which is "c4".
			Sprite_Item.spriteName = sort+string.Empty
				+(DataTableManager.Instance.refCraft[itenum].C_GETITEMNUM+sprite_offset);
			
			if(have_item)
			{
				Ob_Lock.SetActive(false);
			}
			else
			{
				Ob_Lock.SetActive(true);
			}
			
			// Both values must match, because the same num exists in every category.
			if(Craft_Script.instance.Inven_State_Selected == Type && Craft_Script.instance.Inven_Num == num)
			{
				Sprite_Flame.color = Color.green;
			}
			else
			{
				Sprite_Flame.color = Color.white;
			}
		}
		else
		{
			Ob_Active.SetActive(false);
			Ob_Deactive.SetActive(true);
			Sprite_Flame.color = Color.gray;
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
		// mStarted gates the hover replay in OnEnable, so the first enable, which comes before
		// Start, skips it.
		mStarted = true;
		SETUI();
		FirstRun = true;
	}

	void OnEnable ()
	{
		if(FirstRun) SETUI();
		// Replays the current highlight, so an OnMouseOver or OnMouseOut trigger fires for a
		// pointer that is already over the slot.
		if (mStarted) OnHover(UICamera.IsHighlighted(gameObject));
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
		// Selection acts as hover only on deselect or under the controller scheme.
		if (enabled && (!isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller))
			OnHover(isSelected);
	}

	void OnClick ()
	{
		// Only the click trigger also requires ACTIVE_BUTTON.
		if (enabled && trigger == Trigger.OnClick && ACTIVE_BUTTON == true)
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
		// With no function name nothing is sent. A null target falls back to this object and is
		// kept in the field.
		if (string.IsNullOrEmpty(functionName)) return;
		if (target == null) target = gameObject;

		if (includeChildren)
		{
			// The result includes target's own Transform, so target receives the message too.
			// Inactive children are left out.
			Transform[] transforms = target.GetComponentsInChildren<Transform>();

			for (int i = 0, imax = transforms.Length; i < imax; ++i)
			{
				Transform t = transforms[i];
				// DontRequireReceiver lets objects that lack the method be skipped without an
				// error.
				t.gameObject.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
			}
		}
		else
		{
			target.SendMessage(functionName, num, SendMessageOptions.DontRequireReceiver);
		}
	}
}
