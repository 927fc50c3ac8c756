using UnityEngine;

public class DelayedLoadScene : MonoBehaviour {
	
	public float delay;
	public string sceneToLoad;
	
	private float totalTime;
	
	// Update is called once per frame
	void Update () {
		// Scaled time, so a zero timeScale holds this scene indefinitely.
		totalTime += Time.deltaTime;
		
		if(totalTime >= delay) {
			Application.LoadLevel(sceneToLoad);
		}
	}
}
