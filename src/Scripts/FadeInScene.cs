/*
 * Draws a full-screen black overlay whose alpha falls from 1 to 0 over secondsToFade, then stops
 * drawing.
 */
using UnityEngine;

public class FadeInScene : MonoBehaviour {
	
	public Texture2D fadeTexture;
	public float secondsToFade = 3;
	
	private float timeElapsed = 0;
	
	// Update is called once per frame
	void Update () {
		timeElapsed += Time.deltaTime;
	}
	
	void OnGUI() {
		if(timeElapsed >= secondsToFade) { return; }
		
		int prevDepth = GUI.depth;
		GUI.depth = prevDepth - 10;
		// For example, with secondsToFade at 3, the alpha is 0.5 at 1.5 seconds.
		float alpha = Mathf.Lerp(1, 0, timeElapsed / secondsToFade);
		GUI.color = new Color(0, 0, 0, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
		GUI.depth = prevDepth;
	}
}
