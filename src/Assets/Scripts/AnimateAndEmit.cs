using UnityEngine;

// This script exists so that we can more easily time different events with a particle system.
// The alternative could be to allow the particle system to loop, and then destroy the object after the max time we expect the particle system to exist.
// However, long-running looping particle systems aren't command to create with these audio-dependent particle systems.

public class AnimateAndEmit : MonoBehaviour {

	public GameObject objectToAnimate;
	public float timeToAnimate;

	public ParticleEmitter emitter;
	public float emitDelay;
	public float timeToEmit;

	public float timeUntilDestroy;

	private float totalTime;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	// FixedUpdate is called multiple times per game loop a fixed amount of time, currently 50x per second
	// We should be using FixedUpdate because we need to check for timings based on processing power. 
	// With Update we will get different results from machine to the next.
	void FixedUpdate () {
		// fixedDeltaTime is the length of one fixed step.
		float deltaTime = Time.fixedDeltaTime;
		totalTime += deltaTime;

		// Destroy is checked first. If timeUntilDestroy is below emitDelay, emission never starts.
		if(totalTime >= timeUntilDestroy) {
			destroy ();
		}
		else if(totalTime >= (emitDelay + timeToEmit)) {
			emitter.emit = false;
		}
		else if(totalTime >= emitDelay) {
			if(!emitter.emit) {
				emitter.emit = true;
			}
		}
	}
	
	void destroy() {
		GameObject.Destroy(this.gameObject);
	}
}
