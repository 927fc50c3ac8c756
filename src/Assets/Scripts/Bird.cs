/*
 * Flies a bird along its local back axis. It grows for startFlyDuration seconds, then turns every
 * three seconds through ChangeDirection. It is destroyed once it leaves x -150..150, z -120..130,
 * or ten seconds after tripDuration, shrinking during those ten seconds.
 */
using UnityEngine;

public class Bird : MonoBehaviour
{
	public float startFlyDuration = 3f;
	public float speed = 1f;

	private float timeToChangeDirection = 3f;
	private float currentStartFlyDuration;
	private float timeOnDirection = 0f;
	private int lastTurn = 0;

	public float tripDuration = 0f;
	private float timeOnTrip = 0f;

	void Start()
	{
		// With integer arguments this yields whole seconds from 30 to 179, because the upper bound
		// is exclusive.
		tripDuration = Random.Range(30, 180);
	}

	void Update()
	{
		if (currentStartFlyDuration < startFlyDuration)
		{
			currentStartFlyDuration += Time.deltaTime;

			if (transform.localScale.x < 5f)
			{
				transform.localScale *= 1f + Time.deltaTime;
			}
		}
		else
		{
			if (timeOnDirection < timeToChangeDirection)
			{
				timeOnDirection += Time.deltaTime;
			}
			else
			{
				timeOnDirection = 0;
				ChangeDirection();
			}
		}

		Move();

		//Out of vieing range
		if (transform.position.x < -150 || transform.position.x > 150 || transform.position.z > 130 || transform.position.z < -120)
		{
			//Destroy Bird
			Destroy(gameObject);
		}

		timeOnTrip += Time.deltaTime;

		if (timeOnTrip > tripDuration)
		{
			// Dividing by 1 + dt/10 every frame shrinks the scale by roughly a factor of e (about
			// 2.7) over the final ten seconds.
			transform.localScale /= 1f + (Time.deltaTime / 10f);
		}

		if (timeOnTrip > (tripDuration + 10))
		{
			Destroy(gameObject);
		}
	}

	private void Move()
	{
		Vector3 direction = -transform.forward;
		transform.position += direction * Time.deltaTime * speed;
	}

	private void ChangeDirection()
	{
		int turn = 0;

		// Half the time turn stays 2, which matches neither rotation below, so the heading is
		// kept. Otherwise 80% of turns repeat lastTurn and 20% flip it.
		if (Random.Range(0, 10) < 5)
		{
			//Go the middle
			turn = 2;
		}
		else
		{
			if (Random.Range(0, 10) < 8)
			{
				//Keep last direction
				turn = lastTurn;
			}
			else
			{
				turn = 1 - lastTurn;
				lastTurn = 1 - lastTurn;
			}
		}

		if (turn == 0)
		{
			//Left
			transform.Rotate(Vector3.down, 15f);
		}
		else if (turn == 1)
		{
			//Right
			transform.Rotate(Vector3.up, 15f);
		}
	}
}
