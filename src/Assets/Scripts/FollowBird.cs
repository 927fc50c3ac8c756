/*
 * Moves one follower bird toward a slot held at a fixed offset from a leader bird, and removes it
 * when it leaves the play area, its trip ends or the leader is gone. Start places it on the slot
 * and copies the trip length from the leader's Bird component. Each Update scales it up, tracks
 * the slot, faces it and moves it with a limited turn rate, then shrinks and destroys it.
 */
using UnityEngine;

public class FollowBird : MonoBehaviour {
	public float startFlyDuration = 3f;
	private float currentStartFlyDuration;
    public Vector2 formationPoint;
    public float speed = 3;
    public GameObject leaderBird;
    private Vector3 targetPoint; 
    private float delayBeforeAnimate;
	public float tripDuration = 1000;
    private float timeOnTrip;
    private Vector3 lastDirectionVector;
    // Use this for initialization
    void Start () {
        // A random delay of zero to one second, so the followers' animations start at different
        // moments.
        delayBeforeAnimate = Random.value;
        StartCoroutine(StartAnimate());
        tripDuration = leaderBird.GetComponent<Bird>().tripDuration;
        // Offset example: formationPoint (3, 3) puts the bird 3 units along the leader's right
        // axis and 3 along its forward axis.
        transform.position = leaderBird.transform.position +
            leaderBird.transform.right * formationPoint.x + leaderBird.transform.forward * formationPoint.y;
        // The model faces opposite to its travel, so the travel direction starts as the reverse of
        // its forward axis.
        lastDirectionVector = -transform.forward;
        Debug.DrawRay(transform.position, lastDirectionVector);
    }

    private System.Collections.IEnumerator StartAnimate() {
        yield return new WaitForSeconds(delayBeforeAnimate);
        gameObject.animation.Play();
    }
	// Update is called once per frame
	void Update () {
		if (currentStartFlyDuration < startFlyDuration) {
			currentStartFlyDuration += Time.deltaTime;

            if (transform.localScale.x < 5)
            {
                // Grows by a factor of 1 + deltaTime per frame, e.g. 2% at 50 frames per second,
                // until x reaches 5 or startFlyDuration has elapsed.
                transform.localScale *= (1+Time.deltaTime);
            }
		}
		if (leaderBird) {
		    targetPoint = leaderBird.transform.position + 
                    leaderBird.transform.right * formationPoint.x + leaderBird.transform.forward * formationPoint.y;
		}
		else {
			// With the leader gone, timeOnTrip is pushed past tripDuration + 10, so the check
			// below destroys this bird in the same frame.
			timeOnTrip = tripDuration + 11;
		}

		// This runs before Move, so the bird faces the previous frame's direction.
		ChangeDirection ();

		Move ();
		if (transform.position.x < -150 || transform.position.x > 150 || transform.position.z > 130 || transform.position.z < -120) {
			Destroy (gameObject);
		}

		timeOnTrip += Time.deltaTime;

		if (timeOnTrip > tripDuration) {
			transform.localScale /=(1 + Time.deltaTime/10);
		}
		if (timeOnTrip > tripDuration+10) {
			Destroy (transform.gameObject);
		}
	}

    private void Move()
    {
        Vector3 directionVector = (targetPoint - transform.position).normalized;
        if (Vector3.Angle(directionVector, lastDirectionVector) > 90)
        {
            // A target more than 90 degrees off course slows the bird to 1. Otherwise it flies at
            // 3, overwriting any inspector value.
            speed = 1;
        }else
        {
            speed = 3;
        }
        if (Vector3.Angle(directionVector, lastDirectionVector) > 10)
        {
            // Turns at most 20 degrees per second toward the target instead of snapping to it.
            directionVector = Vector3.RotateTowards(lastDirectionVector, directionVector, 20 * Time.deltaTime * Mathf.Deg2Rad, 9999);
            directionVector.Normalize();
        }
        lastDirectionVector = directionVector;
        transform.position = transform.position + directionVector * Time.deltaTime * speed;
    
    }

    private void ChangeDirection()
    {
        transform.forward = -lastDirectionVector;
    }


}
