using UnityEngine;

public class Map_Manager : MonoBehaviour
{
	public static Map_Manager instance;

	//the highest stage there is
	public int MaxStageNumber;

	void Awake()
	{
		instance = this;
		MaxStageNumber = DataTableManager.Instance.table.MaxStageNumber;
	}
}
