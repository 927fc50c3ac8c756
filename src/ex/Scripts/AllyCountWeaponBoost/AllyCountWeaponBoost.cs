using UnityEngine;

/// <summary>
/// Hero attachment: the owner's weapon gets +1 attack while the owner has three or more allies with
/// curHealth above 0.
/// </summary>
public class AllyCountWeaponBoost : SpecificCard {
	public AllyCountWeaponBoost() {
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
		parent.castCost = 2;
	}

	public override bool CanCast() {
		return CanCastAttachmentOnHero();
	}

	//Called when casting the card
	public override void OnCast() {
    // Reset so a copy cast again after dying grants the bonus.
    dying = false;
		GameModel.GetHero().AttachCard(parent);
    // Refresh now so the bonus applies without waiting for a summon or a death.
    ShadowEraCard weapon = GameModel.GetWeapon(GameModel.GetHero(parent));
    if (weapon != null) weapon.UpdateAttack();
  }

  /// <summary>
  /// Counts only allies with curHealth above 0, so an ally that is still listed but at 0 health
  /// does not count.
  /// </summary>
  int GetAliveAllies() {
    int ret = 0;
    for (int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++) {
      if (GameModel.GetAlly(parent.ownerSide,i).curHealth > 0) ret++;
    }
    return ret;
  }

  public override int GetAttackValueChange(ShadowEraCard card) {
    if (card != GameModel.GetWeapon(GameModel.GetHero(parent))) return 0;
    if (GetAliveAllies() < 3) return 0;
    // Set in OnDestroyed before the refresh, so the weapon loses the bonus as this card dies.
    if (dying) return 0;
    return 1;
  }

  /// <summary>
  /// A friendly summon can change the ally count, so attack is recomputed.
  /// </summary>
  public override void OnSummoned(ShadowEraCard card) {
    if (card.ownerSide != parent.ownerSide) return;
    ShadowEraCard weapon = GameModel.GetWeapon(GameModel.GetHero(parent));
    if (weapon != null) weapon.UpdateAttack();
  }

  bool dying = false;
  public override void OnDestroyed(ShadowEraCard card) {
    if (card.ownerSide != parent.ownerSide) return;
    // Mark dying first so UpdateAttack below already excludes the bonus.
    if (card == parent) dying = true;
    ShadowEraCard weapon = GameModel.GetWeapon(GameModel.GetHero(parent));
    if (weapon != null) weapon.UpdateAttack();
  }

}
