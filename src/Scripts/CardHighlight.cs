/*
 * Tints the card material red during the sacrifice state and scrolls its texture, with each shared
 * material scrolled once per frame however many cards use it.
 */
using UnityEngine;
using System.Collections.Generic;

public class CardHighlight : MonoBehaviour {
	
	public Vector2 uvAnimationRate = new Vector2( 0.0f, 1.0f );
	private string textureName = "_MainTex";
	
	// Update is called once per frame
	void Update () {	

		// Every Update runs before any LateUpdate, so clearing the shared static list here resets
		// it for this frame's scrolling.
		doneAlready.Clear();
		if(GameModel.CurGameState() == GameState.GameStateType.sacrifice)
			renderer.sharedMaterial.SetColor("_TintColor", Color.red);
		else
			renderer.sharedMaterial.SetColor("_TintColor", Color.white);
		
	}

	private static List<string> doneAlready  = new List<string>();

	void LateUpdate() {

		if(! doneAlready.Contains(renderer.sharedMaterial.name)) {
	  		if (renderer.enabled) {
		  		Vector2 uvOffset = renderer.sharedMaterial.mainTextureOffset ;
		  		uvOffset += uvAnimationRate * Time.deltaTime ;
	  			if(uvOffset.y >= 100) {
					uvOffset.y -= 100f;
				}

		  		renderer.sharedMaterial.SetTextureOffset(textureName, uvOffset );
				doneAlready.Add(renderer.sharedMaterial.name);
	  		}
		}
	}
	
}
