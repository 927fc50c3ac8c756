/*
 * Holds the particle emitter off for secondsToDelay, then turns it on, optionally off again after
 * secondsToEmit.
 */
using UnityEngine;
using System.Collections;

public class DelayedEmit : MonoBehaviour {
	
	public float secondsToDelay;
	
	public bool shouldStopEmitting;
	public float secondsToEmit;
	
	public bool shouldDestroyToo;
	public float secondsUntilDestroy;
	
	// Use this for initialization
	IEnumerator Start () {
		particleEmitter.emit = false;
		yield return new WaitForSeconds(secondsToDelay);
		particleEmitter.emit = true;
		if(shouldDestroyToo) {
			// The destroy timer starts once emitting begins, so the lifetime is secondsToDelay
			// plus secondsUntilDestroy.
			GameObject.Destroy(this.gameObject, secondsUntilDestroy);
		}
		if(shouldStopEmitting) {
			yield return new WaitForSeconds(secondsToEmit);
			particleEmitter.emit = false;
		}
	}
}
