//how a costume is got; only NONOTHER is bought in the shop
public enum SHOP_BUYTYPE
{
	NONOTHER,
	ARENA,
	LEVELX,
	ANI,
	NOTHERCLOSED,
	ETC
}
