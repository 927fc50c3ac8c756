using UnityEngine;
using System.Collections.Generic; 

public class DeckTopArtifactCard : SpecificCard {

public override void Init () {
	parent.rarity = RarityEnum.Common;
	parent.usableBy = UsableBy.Hunter;
	parent.cardType = CardTypeEnum.Item;
	parent.cardSubType = CardSubTypeEnum.Artifact;
	parent.castCost = 2;
}

/// <summary>
/// Castable only while no item with the same number and set is in play.
/// </summary>
public override bool CanCast() {
	for (int j=0; j<GameModel.ItemsCount (); j++) {
		//check to make sure we don't already have a copy of this card in play
		if (GameModel.GetItem(j).cardNumber == parent.cardNumber && GameModel.GetItem(j).cardSet == parent.cardSet) {
			return false; //already have one
		}
	}
	return true;
}

public override void OnCast() {
	GameModel.AddItem(parent);
}

public override bool CanViewTopCard() {
	return true;
}

public override int AbilityCost() {
	return 1;
}

public override bool CanUseAbility() {
	// Needs at least two cards; moving the top of a one-card deck would change nothing.
	if (GameModel.DeckCount () > 1) {
		return true;
	}
	return false;
}

/// <summary>
/// The last index is the top and index 0 the bottom. The top card is put in first, then the rest
/// are appended in order, e.g. [deck1, deck2, deck3] becomes [deck3, deck1, deck2].
/// </summary>
public override void OnUseAbility() {
	ShadowEraCard cardToPush = GameModel.GetDeck(GameModel.DeckCount () - 1);

	//remove the card then re-add it so we can bottom deck the rest in order
	GameModel.RemoveDeck(cardToPush);

	List<ShadowEraCard> topCardList = new List<ShadowEraCard>();
	while (GameModel.DeckCount() > 0) {
		ShadowEraCard card = GameModel.GetDeck(0);
		topCardList.Add(card);
		GameModel.RemoveDeck(card);
	}

	//re-build in correct order
	GameModel.AddDeck(cardToPush);
	for (int i=0; i<topCardList.Count; i++ ) {
		GameModel.AddDeck(topCardList[i]);
	}

	UpdateHand();
	
}

public override float AI_ActionScore() {
	if (CanCast()) {
		return 100.0f;
	}
	return -100.0f;
}

}
