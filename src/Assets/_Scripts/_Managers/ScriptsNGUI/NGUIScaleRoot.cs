/*
 * Sets the UIRoot's manualHeight to the screen height, or half when GetGUIScale isn't 1,
 * recomputing only when Screen.height changes.
 */
using UnityEngine;

[ExecuteInEditMode]
public class NGUIScaleRoot : MonoBehaviour {
	private int lastHeight = 0;
	
	public void OnStart()
	{
		Update ();
	}
	
	public void Update()
	{
		if (Screen.height != lastHeight)
		{
			lastHeight = Screen.height;
			UIRoot root = gameObject.GetComponent<UIRoot>();
			if(GameManager.GetGUIScale()==1){
				root.manualHeight = Screen.height;
			}else{
				root.manualHeight = Screen.height/2;
			}
		}
	}
	
}
