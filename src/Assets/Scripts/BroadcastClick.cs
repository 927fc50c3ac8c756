using UnityEngine;

public class BroadcastClick : MonoBehaviour {
	
	// eg. This script will broadcast a message to the CardList to refresh it's child objects
	public string methodName;

	private bool sentMessage = false;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnPress(bool isPressed) {
		// sentMessage is never reset, so only the first press on this object sends the message.
		if(isPressed && !sentMessage) {
			Debug.Log ("Sending message: " + methodName);
			SendMessageUpwards(methodName);
			sentMessage = true;
		}
	}
}
