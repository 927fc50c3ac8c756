using UnityEngine;

/// <summary>
/// This script is used to delay the destruction of a game object.
/// </summary>
public class DelayedDestroy : MonoBehaviour {

	/// <summary>
	/// Number of seconds until the game object is destroyed.
	/// </summary>
	public float timeUntilDestroy;

	/// <summary>
	/// Counter to keep track of the amount of time this object has existed, compared against timeUntilDestroy.
	/// </summary>	
	private float counter;
	
	// Update is called once per frame
	void Update () {
		// Scaled time, so a timeScale of zero also pauses the countdown.
		counter += Time.deltaTime;
		// A zero or negative timeUntilDestroy destroys on the first frame.
		if(counter >= timeUntilDestroy) {
			counter = 0;
			GameObject.Destroy(this.gameObject);
		}
	}
}
