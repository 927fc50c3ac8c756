/*
 * Shows one of several background textures on envObject, picked by index, and forwards mouse
 * clicks on it to Gameplay as a click on no card.
 */
using UnityEngine;

public class Environment : MonoBehaviour
{
	public GameObject envObject;
	public Texture[] environmentTextures;
	public int curEnvironment;

	void Start()
	{
		SetEnvironment(curEnvironment);
	}

	void OnMouseDown()
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			Gameplay.Instance.CardClick(null);
		}
	}

	public void SetEnvironment(int envNo)
	{
		curEnvironment = envNo;
		envObject.renderer.material.mainTexture = environmentTextures[envNo];
	}
}
