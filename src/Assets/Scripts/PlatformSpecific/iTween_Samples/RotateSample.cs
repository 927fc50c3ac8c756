using UnityEngine;

public class RotateSample : MonoBehaviour
{
	/// <summary>
	/// RotateBy amounts are fractions of a turn: .25 means 90 degrees.
	/// </summary>
	void Start()
	{
		//infinitely rotate the object back and forth by .25 on the x axis
		iTween.RotateBy(gameObject, iTween.Hash("x", .25, "easeType", "easeInOutBack", "loopType", "pingPong", "delay", .4));	
	}
}
