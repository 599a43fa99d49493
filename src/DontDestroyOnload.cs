/*
 * Keeps the GameObject carrying this component alive when a new scene loads.
 */
using UnityEngine;

[System.Serializable]
public class DontDestroyOnload : MonoBehaviour {
	
	public DontDestroyOnload(){
	}
	
	public void Awake(){
		DontDestroyOnLoad(transform.gameObject);
	}
	
	public void Main(){
	}
}
