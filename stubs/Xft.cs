// Stand-in for the Xft weapon-trail effect: holds the trail's end point and colour.
using UnityEngine;

namespace Xft
{
	public class XWeaponTrail : MonoBehaviour
	{
		public Transform PointEnd;
		public Color MyColor;
	}
}
