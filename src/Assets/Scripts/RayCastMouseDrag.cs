using UnityEngine;

// The targeting line of the "Targeting" prefab: from Origin (the casting card) to Target, raised by YOffSet.
public class RayCastMouseDrag : MonoBehaviour
{
	/// <summary>
	/// Holds data only: nothing in this component moves or reads these transforms.
	/// </summary>
	public Transform Origin;
	public Transform Target;
	public float YOffSet;
}
