/*
 * Forwards a mouse press on this object to ChooseHero.CardClick with cardNumber.
 */
using UnityEngine;

public class ChoosePortrait : MonoBehaviour {
	public int cardNumber;
	
	void OnMouseDown() {
		ChooseHero.CardClick(cardNumber);
	}
}
