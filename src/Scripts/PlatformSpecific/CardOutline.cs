using UnityEngine;

//This class holds all the logic for switching the particles on the cards depending on current game state
public class CardOutline : MonoBehaviour {
	
	/// <summary>
	/// Only indices 2 to 7 are read: even ones for "outline", odd ones for "energyFragments"; 2/3
	/// green, 4/5 purple, 6/7 red.
	/// </summary>
	public Material[] outlines = new Material[10];
	/// <summary>
	/// Set by SetColor; while true, side 1 or observer targeting keeps that colour until the action
	/// state resets it.
	/// </summary>
	private bool manuallySet = false;

	public void Update() {
		CardObject cardObjectScript = null;
		if(gameObject.name.Equals("outline")) {
			cardObjectScript = gameObject.transform.parent.gameObject.GetComponent<CardObject>();
		}
		else if(gameObject.name.Equals("energyFragments")) {
			// energyFragments sits three levels below the CardObject; any other name leaves
			// cardObjectScript null.
			cardObjectScript = gameObject.transform.parent.gameObject.transform.parent.gameObject.transform.parent.gameObject.GetComponent<CardObject>();
		}
		
		if(GameModel.CurGameState() == GameState.GameStateType.sacrifice) {
			_SwitchParticles(6, 7);
		}
		//this is where it gets hairy
		else if(GameModel.CurGameState() == GameState.GameStateType.target) {
			if(GameModel.CurSide() == 1 || GameManager.mpIsObserving) {
				//these outline and particle colors should not be overwritten
				if(!manuallySet){
					//no other cases affect cards preview phase, default always used
					_SwitchParticles(2, 3);
				}
			}
			else {
				Ray ray;
				
				if(Input.touchCount > 0) {
					ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
				}
				else {
					ray = Camera.main.ScreenPointToRay(Input.mousePosition);
				}
				
				RaycastHit hit;
				
				// 512 is bit 9; inverted, the ray hits every layer except layer 9.
				int everythingButBoard = 512;
				
				everythingButBoard = ~everythingButBoard;
				
				// A miss leaves the current material unchanged.
				if(Physics.Raycast(ray, out hit, Mathf.Infinity, everythingButBoard)) {
					//make sure the targeting unit always stays highlighted
					if(cardObjectScript != null && cardObjectScript.cardScript == GameModel.gameData.attacker) {
						//target phase
						if(GameModel.gameData.isAttacking) {
							_SwitchParticles(6, 7);
						}
						else {
							_SwitchParticles(4, 5);
						}
					}
					else if(cardObjectScript != null && (hit.collider.gameObject == cardObjectScript.gameObject || GameModel.gameData.attacker.cardObjectScript._targetList.Contains(cardObjectScript.cardScript) || 
						cardObjectScript.cardScript == GameModel.game.clickedCard || cardObjectScript.cardScript == GameModel.game.clickedCardAttachment)) {
	
						//target phase
						if(GameModel.gameData.isAttacking) {
							_SwitchParticles(6, 7);
						}
						else {
							_SwitchParticles(4, 5);
						}
					}
					else {
						//default
						_SwitchParticles(2, 3);
					}
				}
			}
		}
		else if(GameModel.CurGameState() == GameState.GameStateType.action) {
			//default
			manuallySet = false;
			_SwitchParticles(2, 3);
		}
	}
	
	/// <summary>
	/// Unknown colours fall back to green and clear manuallySet.
	/// </summary>
	public void SetColor(string color)
	{
		manuallySet = true;
		if(color == "purple") {
			_SwitchParticles(4, 5);
		}
		else if(color == "green") {
			_SwitchParticles(2, 3);
		}
		else if (color == "red") {
			_SwitchParticles(6, 7);
		}	
		else {
			manuallySet = false;
			_SwitchParticles(2, 3);
		}
	}
	
	//method just to increase readability over the massive amount of conditionals
	private void _SwitchParticles(int outlineIndex, int particlesIndex)
	{
		// Objects with other names never change material.
		if(gameObject.name.Equals("outline")) {
			renderer.material = outlines[outlineIndex];
		}
		else if(gameObject.name.Equals("energyFragments")) {
			renderer.material = outlines[particlesIndex];
		}
	}
}
