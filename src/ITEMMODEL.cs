//costume slots of Custume_Set_Player.Ob_SkinOb
public enum ITEMMODEL
{
	SHIELD = 0,
	HELMET = 1,
	WING = 2
}
