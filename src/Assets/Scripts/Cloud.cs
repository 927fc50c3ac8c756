/*
 * Drifts a cloud along +X at 1–3 units per second, removes it past x = 150 while decrementing the
 * shared cloud count, and stops its particles while it rains.
 */
using UnityEngine;

public class Cloud : MonoBehaviour
{
	private Vector3 direction = Vector3.right;
	private float speed = 1f;

	void Start()
	{
		speed = Random.Range(1f, 3f);
	}

	void Update()
	{
		transform.Translate(direction * speed * Time.deltaTime);

		//Out of scene
		if (transform.position.x > 150)
		{
			WorldEnvirontment.numberOfClouds--;
			Destroy(gameObject);
		}

		if(WorldEnvirontment.raining && particleEmitter.emit)
		{
			particleEmitter.emit = false;
		}
	}
}
