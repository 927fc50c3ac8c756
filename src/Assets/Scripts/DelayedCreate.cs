/*
 * After secondsToDelay, spawns the named prefab from Resources at this object's position plus
 * positionOffset, rotated by the rotation Euler angles, and can schedule that copy's destruction.
 */
using UnityEngine;
using System.Collections;

public class DelayedCreate : MonoBehaviour {
	
	public string prefabNameToCreate;
	public float secondsToDelay;
	
	public bool shouldDestroyToo;
	public float secondsUntilDestroy;
	
	public Vector3 rotation;
	public Vector3 positionOffset;
	
	// Use this for initialization
	IEnumerator Start () {
		yield return new WaitForSeconds(secondsToDelay);
		Quaternion rot = Quaternion.Euler(rotation);
		Vector3 pos = this.gameObject.transform.position + positionOffset;
        var obj = (GameObject)Instantiate(Resources.Load(prefabNameToCreate), pos, rot);
		if(shouldDestroyToo) {
			// Destroys only the spawned copy, not this object.
			GameObject.Destroy(obj, secondsUntilDestroy);
		}
	}
}
