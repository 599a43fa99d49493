/*
 * Once at start, sizes the attached GUITexture's inset as a square and offsets it, all scaled to
 * the screen.
 */
using UnityEngine;
 
[System.Serializable]
public class MobileJoyBack : MonoBehaviour {

	// Use this for initialization
	public virtual void Start() { 
		// Width uses screen height, not width, so at 1080 pixels high the inset is about 299
		// pixels.
		float size = Screen.height * 0.277f; 
		Rect pixels = GetComponent<GUITexture>().pixelInset; 
		pixels.width = size; 
		// Rect is a struct copy, so each edit must be written back.
		GetComponent<GUITexture>().pixelInset = pixels; 
 
		size = Screen.height * 0.277f; 
		pixels = GetComponent<GUITexture>().pixelInset; 
		pixels.height = size; 
		GetComponent<GUITexture>().pixelInset = pixels;
		float pos = Screen.width * 0.0625f;
		var pixels3 = GetComponent<GUITexture>().pixelInset; 
		pixels3.x = pos; 
		GetComponent<GUITexture>().pixelInset = pixels3;   

		float pos2 = Screen.height * 0.111f; 
		var pixels2 = GetComponent<GUITexture>().pixelInset; 
		pixels2.y = pos2; 
		GetComponent<GUITexture>().pixelInset = pixels2; 
	}

	// Update is called once per frame
	public virtual void Update() {
	}
}
