/*
 * Shows one shield entry as a button and forwards its input events as messages carrying Skin_Num.
 * SetButtonSkin marks it selected when Skin_Num equals the saved "Skin_1" value. It tints the
 * frame green when Skin_Num matches Sd_ScirptBox's State_Shd, and shows the lock or the saved
 * level from ShieldHave and ShieldLv. It runs in Start and again on each later OnEnable. With
 * ActiveSkin false the lock is hidden and OnClick sends nothing, though hover, press and
 * double-click triggers still send.
 */
using UnityEngine;

/// <summary>
/// Sends a message to the remote object when something happens.
/// </summary>
[AddComponentMenu("NGUI/Interaction/Button Message")]
public class BTN_SHD : MonoBehaviour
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
	public UISprite Sprite_Flame;
	public GameObject Ob_Select;
	public UISprite Sprite_Skin;
	public UILabel Label_Lv;
	public GameObject Ob_Lock;
	public bool ActiveSkin;
	/// <summary>
	/// Cleared by the first SetButtonSkin, so the OnEnable that precedes Start skips the refresh
	/// and Start does it instead.
	/// </summary>
	bool First = true;
	
	public GameObject target;
	public string functionName;
	public Trigger trigger = Trigger.OnClick;
	public bool includeChildren = false;

	bool mStarted = false;
	
	void SetButtonSkin ()
	{
		First = false;
		if ( Skin_Num == PlayerPrefs.GetInt ( "Skin_1" ) ) {
			Ob_Select.SetActive ( true );
		} else {
			Ob_Select.SetActive ( false );
		}
		if ( Sd_ScirptBox.instance.State_Shd == Skin_Num ) {
			Sprite_Flame.color = Color.green;
		} else {
			Sprite_Flame.color = Color.white;
		}
		if ( Singleton<DataManager>.Instance.gameData.ShieldHave [Skin_Num] ) {
			Ob_Lock.SetActive ( false );
			Label_Lv.gameObject.SetActive ( true );
			Label_Lv.text = "+" + Singleton<DataManager>.Instance.gameData.ShieldLv [Skin_Num];
			Sprite_Skin.color = Color.white;
		} else {
			Ob_Lock.SetActive ( true );
			Label_Lv.gameObject.SetActive ( false );
			Sprite_Skin.color = Color.gray;
		}
		if ( !ActiveSkin ) {
			Ob_Lock.SetActive ( false );
		}
	}
	
	void Start ()
	{
		mStarted = true;
		SetButtonSkin ();
	}

	void OnEnable ()
	{
		if ( mStarted )
			OnHover ( UICamera.IsHighlighted ( gameObject ) );
		
		if ( !First ) {
			SetButtonSkin ();
		}
	}

	void OnHover (bool isOver)
	{
		if ( enabled ) {
			if ( isOver && trigger == Trigger.OnMouseOver || !isOver && trigger == Trigger.OnMouseOut ) {
				Send ();
			}
		}
	}

	void OnPress (bool isPressed)
	{
		if ( enabled ) {
			if ( isPressed && trigger == Trigger.OnPress || !isPressed && trigger == Trigger.OnRelease ) {
				Send ();
			}
		}
	}
	
	void OnSelect (bool isSelected)
	{
		// Losing selection always forwards as a hover-out; gaining it counts as a hover-in only
		// under the controller scheme.
		if ( enabled && ( !isSelected || UICamera.currentScheme == UICamera.ControlScheme.Controller ) )
			OnHover ( isSelected );
	}

	/// <summary>
	/// NGUI 3 event handling.
	/// </summary>

	void OnClick ()
	{
		if ( enabled && trigger == Trigger.OnClick&&ActiveSkin) {
			Send ();
		}
	}

	void OnDoubleClick ()
	{
		if ( enabled && trigger == Trigger.OnDoubleClick ) {
			Send ();
		}
	}

	void Send ()
	{
		if ( string.IsNullOrEmpty ( functionName ) ) {
			return;
		}
		
		if ( target == null )
			target = gameObject;
		if ( includeChildren ) {
			Transform[] transforms = target.GetComponentsInChildren<Transform> ();
			
			for ( int i = 0, imax = transforms.Length; i < imax; ++i ) {
				Transform t = transforms [i];
				t.gameObject.SendMessage ( functionName, Skin_Num, SendMessageOptions.DontRequireReceiver );
			}
		} else {
			target.SendMessage ( functionName, Skin_Num, SendMessageOptions.DontRequireReceiver );
		}
	}
}
