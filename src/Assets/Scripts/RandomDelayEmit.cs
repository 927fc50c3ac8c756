/*
 * Emits single bursts at random intervals: waits a random delay between the min and max, calls
 * Emit, then waits maxEnergy before drawing a new delay.
 */
using UnityEngine;

public class RandomDelayEmit : MonoBehaviour {

	public float minSecondsToDelay;
	public float maxSecondsToDelay;
	private float emitDelay;
	private float emitWait;

	// Use this for initialization
	public void Start () {
		particleEmitter.emit = false;
		emitDelay = Random.Range(minSecondsToDelay, maxSecondsToDelay);
		// Waiting maxEnergy seconds lets the last burst's longest-lived particles expire.
		emitWait = particleEmitter.maxEnergy;
	}

	// Update is called once per frame
	public void Update () {
		float deltaTime = Time.deltaTime;

		if(emitDelay >= 0) {
			emitDelay -= deltaTime;
			if(emitDelay <= 0) {
				particleEmitter.Emit();
			}
		}
		else {
			emitWait -= deltaTime;
			if(emitWait <= 0) {
				float randomDelay = Random.Range(minSecondsToDelay, maxSecondsToDelay);
				emitDelay = randomDelay;
				emitWait = particleEmitter.maxEnergy;
			}
		}
	}
}
