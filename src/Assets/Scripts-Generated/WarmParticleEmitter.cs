using UnityEngine;

public class WarmParticleEmitter : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Thirty steps of 0.1 seconds pre-run 3 seconds, so particles are already visible on the
		// first frame.
		for (int i = 0; i < 30; i++)
        {
            particleEmitter.Simulate(.1f);
        }
	}

	// Update is called once per frame
	void Update () {
	
	}
}
