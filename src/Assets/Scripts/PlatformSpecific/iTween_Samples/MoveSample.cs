/*
 * On start, moves the object along the drawPathHero path in 0.8 seconds and rotates it to zero in
 * 0.6 seconds.
 */
using UnityEngine;

public class MoveSample : MonoBehaviour
{
	void Start()
	{
		//move and rotate the object
		Vector3 endSpot = Vector3.zero;
		iTween.MoveTo(gameObject,iTween.Hash("path",iTweenPath.GetPath("drawPathHero"),"time",0.8f,"delay",0.0f, "easetype", iTween.EaseType.easeOutCubic));
		iTween.RotateTo(gameObject,iTween.Hash("rotation",endSpot,"time",0.6f,"delay",0.0f, "easetype", iTween.EaseType.easeOutCubic));
	}
}
