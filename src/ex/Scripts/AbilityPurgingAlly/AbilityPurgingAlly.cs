using UnityEngine;

/// <summary>
/// Ally that, when summoned, destroys every Ability-type card among the items, costs its hero 1
/// shadow energy and can attack at once.
/// </summary>
public class AbilityPurgingAlly : SpecificCard {
  public AbilityPurgingAlly() {
  }

  //Called when the card is initialized. This should be used to set up the card.
  public override void Init() {
    //Attributes
    //	The rarity of the card.
    parent.rarity = RarityEnum.Uncommon;
    //	The heroes that can use the card.
    parent.usableBy = UsableBy.Valnotec;
    //	The type of card.
    parent.cardType = CardTypeEnum.Ally;
    //	The sub type of a card.
    parent.cardSubType = CardSubTypeEnum.Valnotec;
    //	The cast cost of the card.
    parent.castCost = 4;
    //	The attack of the card. Only for allies and weapons.
    parent.attack = 3;
    //	The damage type of the card.
    parent.attackType = AttackTypeEnum.Claw;
    //	The max health a card has. Only for heroes and allies.
    parent.maxHealth = 4;
  }

	public override void OnSummoned(ShadowEraCard card) {
    // Fires for every summon, so it returns unless this card is the one summoned. With Core card
    // 89 attached, nothing below happens.
    if (card != parent) return;
    for (int i = 0; i < parent.attachedCards.Count; i++) {
      if (parent.attachedCards[i].cardNumber == 89 &&
          parent.attachedCards[i].cardSet == CardSet.Core) return;
    }
    for (int i = 0; i < GameModel.ItemsCount(); i++) {
      ShadowEraCard chk = GameModel.GetItem(i);
      if (chk.cardType == CardTypeEnum.Ability) {
        chk.Damage(99,0.1f,parent);
      }
    }
    // The hero pays exactly 1 energy; the test expects count-1.
    GameModel.GetHero(parent).SetShadowEnergy(GameModel.GetHero(parent).shadowEnergy - 1);
		parent.BenefitFromHaste(0);
	}
}
