/*
 * Loads nextSceneName in the background with activation held back, then fades in a black overlay
 * over secondsToFade and lets the scene activate once the fade completes.
 */
using UnityEngine;
using System.Collections;

public class FadeOutScene : MonoBehaviour {
	
	public string nextSceneName = string.Empty;
	public Texture2D fadeTexture;
    public float secondsToFade = 3;
    private AsyncOperation async;

    private float timeElapsed;
    private bool finishedLoading;
	
	IEnumerator Start() {
        async = Application.LoadLevelAsync(nextSceneName);
        async.allowSceneActivation = false;
        // With activation held back, progress stops at 0.9 rather than 1, so reaching 0.9 marks
        // the load as done.
        while (async.progress < 0.9f) {
            yield return new WaitForEndOfFrame();
        }
		finishedLoading = true;
		// Waits for Update to allow activation.
		while(!async.allowSceneActivation) {
			yield return new WaitForEndOfFrame();
		}
        yield return async;
	}
	
	void Update () {
		if(!finishedLoading) { return; }
        timeElapsed += Time.deltaTime;
		if(timeElapsed >= secondsToFade) {
			async.allowSceneActivation = true;
		}
	}
	
	void OnGUI() {
		int prevDepth = GUI.depth;
		GUI.depth = prevDepth - 10;
		float alpha = Mathf.Lerp(0, 1, timeElapsed / secondsToFade);
		GUI.color = new Color(0, 0, 0, alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), fadeTexture);
		GUI.depth = prevDepth;
	}
}
