/*
 * Drives the scene's ambient events from three independent timers: rain toggling, bird flocks and
 * clouds. Each timer counts up by deltaTime to a randomly drawn interval, acts, then resets and
 * draws the next interval. Rain also dims the directional light and stops emission on the clouds
 * created so far, while clear weather brightens the light again. Flocks are a leader Bird prefab
 * plus followers whose formationPoint and leaderBird are set here. Spawned clouds are tracked in
 * cloudsList, which is pruned of destroyed entries.
 */
using System.Collections.Generic;
using UnityEngine;

public class WorldEnvirontment : MonoBehaviour
{
	string birdPrefabPath = "Bird";
	string followBirdPrefabPath = "FollowingBird";
	string cloudPrefabPatch2 = "FlyingCloud2";
	string cloudPrefabPatch3 = "FlyingCloud3";
	string rainPrefabPath = "rain";
    /// <summary>
    /// Each pair is an interval drawn at random and the seconds counted toward it.
    /// </summary>
    private float nextTimeToCreateFoB, timeSinceLastBird, nextTimeToCreateCloud, timeSinceLastCloud, nextTimeTriggerRain, timeSinceLastRain;
	List<GameObject> cloudsList = new List<GameObject>();
	/// <summary>
	/// Static and only incremented, so the gaps between clouds keep growing over the session.
	/// </summary>
	public static int numberOfClouds = 0;
	GameObject rain;
	Light gameLight;
	public static bool raining;

    private void Start()
    {
        // The integer overload of Random.Range excludes the maximum, so the first flock comes
        // after 10 to 49 seconds.
        nextTimeToCreateFoB = Random.Range(10, 50);
		nextTimeTriggerRain = Random.Range(0, 300);
		GameObject go = GameObject.Find ("Directional light");
		gameLight = go.light;
    }

    void Update()
    {
		if (timeSinceLastRain < nextTimeTriggerRain) {
			timeSinceLastRain += Time.deltaTime;
		}else
		{
			// When the timer expires, the weather flips: rain ends after 300 to 599 seconds, or
			// starts for 60 to 119 seconds.
			timeSinceLastRain = 0;
			if(raining)
			{
				if(rain){
					Destroy(rain);
				}
				raining = false;
				nextTimeTriggerRain = Random.Range(300, 600);
			}
			else
			{
				rain = (GameObject)Instantiate(Resources.Load(rainPrefabPath));
				rain.name="Rain";
				raining = true;
				nextTimeTriggerRain = Random.Range(60, 120);
				// Existing clouds stop emitting when rain starts.
				DismissClouds();
			}
		}
		if(raining ){
			// Fades the light by 0.5/255 per channel each frame while raining, until red drops
			// below the threshold. The rate is per frame, not per second.
			if(gameLight.color.r>=0.39215687f){
				float r = gameLight.color.r-(0.5f/255);
				float g = gameLight.color.g-(0.5f/255);
				float b = gameLight.color.b-(0.5f/255);
				gameLight.color=new Color(r,g,b,1f);
				}
		}
		if(!raining ){
			if(gameLight.color.r<1f){
				// When dry, the light brightens twice as fast per frame until red reaches 1.
				float r = gameLight.color.r+(1f/255);
				float g = gameLight.color.g+(1f/255);
				float b = gameLight.color.b+(1f/255);
				gameLight.color=new Color(r,g,b,1f);
				}
		}

		if (timeSinceLastBird < nextTimeToCreateFoB) {
			timeSinceLastBird += Time.deltaTime;
		} else {
			timeSinceLastBird = 0;
			nextTimeToCreateFoB = Random.Range(10, 180);
			CreateAFlockOfBirds ();
		}
		if (timeSinceLastCloud < nextTimeToCreateCloud) {
			timeSinceLastCloud += Time.deltaTime;
		} else if (raining)
		{
			timeSinceLastCloud = 0;
			// While raining, no cloud is created, and the timer is rechecked every 20 seconds.
			nextTimeToCreateCloud = 20;
		} else {
			timeSinceLastCloud = 0;
			// The gap grows with the cloud count: with 4 clouds it is 20 to 39 seconds. With none
			// it is 0, so the first cloud appears at once.
			nextTimeToCreateCloud = Random.Range(numberOfClouds *5, numberOfClouds * 10);
			CreateCloud();
			numberOfClouds++;
		}
    }

    private void CreateAFlockOfBirds()
    {
        Vector3 initialPosition = new Vector3(Random.Range(-135, 140), 100, Random.Range(-110, 120));
        Vector3 directionVector = Vector3.zero;
        // Near the left or right edge, the flock heads inward along x.
        if (initialPosition.x < -100)
        {
            directionVector.x = 1;
        }else
        if (initialPosition.x > 100)
        {
            directionVector.x = -1;
        }else
        {
            directionVector.x = Random.Range(-1f, 1f);
        }
        if (initialPosition.y < -80)
        {
            directionVector.z = -1;
        }else
        if (initialPosition.y > 80)
        {
            directionVector.z = 1;
        }else
        {
            directionVector.z = Random.Range( -1f, 1f);
        }

        int uFormation = 1;
        // Range(0,3) yields 0, 1 or 2, so a V formation has a one-in-three chance.
        if (Random.Range(0,3) < 1)
        {
            uFormation = 0;
        }

        if (uFormation == 0)
        {
            GameObject newBird = (GameObject)Instantiate(Resources.Load(birdPrefabPath), initialPosition, Quaternion.identity);
            newBird.transform.forward = -directionVector;
            int numberOfBirds = Random.Range(2, 8);
            for (int i = 0; i < numberOfBirds; i++)
            {
                GameObject newFollowBird = (GameObject)Instantiate(Resources.Load(followBirdPrefabPath), initialPosition, Quaternion.identity);
                FollowBird follow = newFollowBird.GetComponent<FollowBird>();
                // Slots alternate right and left and step back in pairs. i=0 gives (3,3), i=1
                // gives (-3,3), i=2 gives (6,6) and i=3 gives (-6,6).
                follow.formationPoint = new Vector2(3 * ((i + 2) / 2) * (i % 2 * -2 + 1), 3 * ((i + 2) / 2));
                newFollowBird.transform.forward = -directionVector;
                // numberOfBirds is at most 7, so this slot is only used for the seventh follower.
                if (i == 6)
                {
                    follow.formationPoint = new Vector2(0, 10);
                }
                follow.leaderBird = newBird;
            }
        }
        else
        {
            GameObject newBird = (GameObject)Instantiate(Resources.Load(birdPrefabPath), initialPosition, Quaternion.identity);
            newBird.transform.forward = -directionVector;
            int numberOfBirds = Random.Range(2, 16);
            List<Vector3> usedPosition = new List<Vector3>();
            usedPosition.Add(Vector3.zero);
            for (int i = 0; i < numberOfBirds; i++)
            {
                GameObject newFollowBird = (GameObject)Instantiate(Resources.Load(followBirdPrefabPath), initialPosition, Quaternion.identity);
                FollowBird follow = newFollowBird.GetComponent<FollowBird>();
                newFollowBird.transform.forward = -directionVector;
                float dist = 1;
                Vector2 newPosition = Vector2.zero;
                // Retries up to 100 times for a point at least 4 units from every stored position,
                // and keeps the last try if none qualifies.
                for (int i2 = 100; dist < 4 && i2 > 0; i2--)
                {
                    newPosition = new Vector2(Random.Range(1, numberOfBirds) * (i % 2 * -2 + 1), Random.Range(1, numberOfBirds * 3));

                    dist = 100;

                    foreach (Vector2 position in usedPosition)
                    {
                        if (Vector2.Distance(position, newPosition) < dist)
                        {
                            dist = Vector2.Distance(position, newPosition);
                        }
                    }
                }
                usedPosition.Add(newPosition);
                // The x sign alternates with i, and each magnitude is 1 to 3·numberOfBirds − 1.
                follow.formationPoint = new Vector2(Random.Range(1, numberOfBirds * 3) * (i % 2 * -2 + 1), Random.Range(1, numberOfBirds * 3));
                follow.leaderBird = newBird;
            }
        }
    }
	
	private void CreateCloud()
	{
		// Picks 0 or 1 with equal odds, choosing between the two cloud prefabs.
		int uCloud = Random.Range (0, 2);
		string uCloudPath = string.Empty;
		switch (uCloud) {
		case 0:
			uCloudPath = cloudPrefabPatch2;
			break;
		case 1:
			uCloudPath = cloudPrefabPatch3;
			break;
		default:
			break;
		}
		GameObject uCloudObject = (GameObject)Instantiate (Resources.Load (uCloudPath));
		// Clouds spawn at the x = −150 edge at a random z between −90 and 99.
		uCloudObject.transform.position = new Vector3 (-150, 120, Random.Range (-90, 100));
		cloudsList.Add (uCloudObject);
		UpdateCloudsList ();
	}

	private void DismissClouds()
	{
		UpdateCloudsList ();
		foreach (GameObject cloud in cloudsList) {
			// Only emission stops here. The list is then cleared, so these clouds are no longer
			// tracked.
			cloud.particleEmitter.emit=false;
		}
		cloudsList.Clear ();
	}

	private void UpdateCloudsList()
	{
		int uInt = cloudsList.Count;
		List<GameObject> updatedList = new List<GameObject>();
		for (int i = 0; i < uInt; i++) {
			// Destroyed Unity objects compare equal to null, so this drops clouds that have
			// already been destroyed elsewhere.
			if(cloudsList[i]!=null)
			{
				updatedList.Add(cloudsList[i]);
			}
		}
		cloudsList = updatedList;
	}
}
