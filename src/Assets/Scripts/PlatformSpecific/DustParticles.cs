/*
 * Plays child particle systems in a short burst. Enabling the component starts every child system
 * and a coroutine that disables the component after 1.1 seconds. Disabling deactivates the
 * GameObject, then stops and clears each system.
 */
using UnityEngine;
using System.Collections;

public class DustParticles : MonoBehaviour {
	
	public void OnDisable() {
		ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>();
		
		// With no particle systems found, the loop never runs and the GameObject stays active.
		foreach(ParticleSystem ps in particleSystems) {
			gameObject.SetActive(false);
			ps.enableEmission = false;
			ps.Stop();
			ps.Clear();
		}
	}
	
	public void OnEnable() {
		ParticleSystem[] particleSystems = GetComponentsInChildren<ParticleSystem>();
		
		foreach(ParticleSystem ps in particleSystems) {
			ps.enableEmission = true;
			ps.Play();
		}
		
		StartCoroutine(_WaitAndDisable(1.1f));
	}
	
	IEnumerator _WaitAndDisable(float waitSeconds) {
		yield return new WaitForSeconds(waitSeconds);
		// Disabling the component makes Unity call OnDisable, which ends the burst.
		enabled = false;
	}
}
