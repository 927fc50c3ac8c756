/*
 * Starts tweens on objectToRotate at startup, then turns a particle emitter on for a timed window
 * measured in fixed steps.
 */
using UnityEngine;

public class RotateAndEmit : MonoBehaviour {
	public GameObject objectToRotate;
	public float timeToRotate;
	public float secsPerRotation;
	public float endScale;
	public ParticleEmitter emitter;
	public float emitDelay;
	public float timeToEmit;
	
	private float totalTime;
	
	void Start () {
		sTween.rotateBy(objectToRotate, secsPerRotation, 0,0,1,0, sTween.EasingType.easeOutQuad);
		sTween.scaleTo(objectToRotate, timeToRotate, 0, endScale, endScale, endScale, sTween.EasingType.easeOutQuad);
		sTween.fadeTo(objectToRotate, timeToRotate, 0, 0, null, "destroy", null);
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	void FixedUpdate () {
		float deltaTime = Time.fixedDeltaTime;
		// Adds up physics time since start; for example, emitDelay 1 and timeToEmit 2 give
		// emission from 1s until 3s.
		totalTime += deltaTime;
		
		if (emitter != null) {
			// This is checked first so the window's end takes priority over the start condition,
			// which stays true afterwards.
			if (totalTime >= emitDelay + timeToEmit) {
				emitter.emit = false;
			}
			else if (totalTime >= emitDelay && !emitter.emit) {
				emitter.emit = true;
			}
		}
	}
	
	void destroy () {
		// Removes the rotated object as well as this one.
		GameObject.Destroy(objectToRotate);
		GameObject.Destroy(gameObject);
	}
}
