using UnityEngine;

public class ShadowArmor : SpecificCard {
	public ShadowArmor() {
	}

	//Called when the card is initialized. This should be used to set up the card.
	public override void Init() {
		//Attributes
		//	The rarity of the card.
		parent.rarity = RarityEnum.Common;
		//	The heroes that can use the card.
		parent.usableBy = UsableBy.Valnotec;
		//	The type of card.
		parent.cardType = CardTypeEnum.Ability;
		//	The sub type of a card.
		parent.cardSubType = CardSubTypeEnum.Attachment;
		//	The cast cost of the card.
		parent.castCost = 3;
	}

	public override bool CanCast() {
		return CanCastAttachmentOnHero();
	}

	//Called when casting the card
	public override void OnCast() {
		GameModel.GetHero().AttachCard(parent);
	}

  /// <summary>
  /// Prevents all non-combat damage to the carrier during its owner's turn, except in the draw
  /// state. For example, 5 damage gives a reduction of 5, so 0 is taken.
  /// </summary>
  public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
    if (check != parent.attachedTo) return 0;
    if (GameModel.CurSide() != parent.ownerSide) return 0;
    if (isCombatDamage) return 0;
    if (GameModel.CurGameState() == GameState.GameStateType.draw) return 0;
    return damage;
	}
}
