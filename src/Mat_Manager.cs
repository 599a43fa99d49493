using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Materials needed to advance a weapon, by its rarity.
/// </summary>
public class Mat_Manager : MonoBehaviour
{
	public static Mat_Manager instance;

	public Dictionary<int, DataTableManager.AdvanceMatData> AdvanceMatData_Manager;

	void Awake()
	{
		instance = this;
		AdvanceMatData_Manager = DataTableManager.Instance.table.AdvanceMat;
	}
}
