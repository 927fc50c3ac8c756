/*
 * Destroys the assigned object after a delay: a coroutine waits timeToDestroy seconds, then
 * destroys _object.
 */
using UnityEngine;
using System.Collections;

public class DestroyObject : MonoBehaviour {
	
	/// <summary>
	/// This can be an object other than the one carrying this component.
	/// </summary>
	public GameObject _object;	
	public float timeToDestroy;

//**********************************************************************
// Start the destroy countdown
//**********************************************************************

	void Update ()
	{
		// A new countdown coroutine starts on each frame, and each one destroys _object once its
		// own wait ends.
		StartCoroutine (Do_Destroy ());
	}
	
//**********************************************************************
// Destroy the particles at the end of lifecycle
//**********************************************************************
	
	IEnumerator Do_Destroy(){
		
		yield return new WaitForSeconds(timeToDestroy);
		Destroy(_object);
	}
}
