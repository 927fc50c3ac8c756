/*
 * Passes wave1 and wave2 to sTween.moveTo with x of -18 and 18 and their own local y and z, and to
 * sTween.fadeTo, then destroys this object one second later.
 */
using UnityEngine;

public class ActivatedScript : MonoBehaviour {
	public GameObject wave1;
	public GameObject wave2;
	// Use this for initialization
	void Start () {
		sTween.moveTo(wave1, 0.5f, .0f, -18f, wave1.transform.localPosition.y, wave1.transform.localPosition.z);
		sTween.fadeTo(wave1, 0.5f, .0f, .0f);

		sTween.moveTo(wave2, 0.5f, .0f, 18f, wave2.transform.localPosition.y, wave2.transform.localPosition.z);
		sTween.fadeTo(wave2, 0.5f, .0f, .0f);
		
		GameObject.Destroy(this.gameObject, 1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

}
