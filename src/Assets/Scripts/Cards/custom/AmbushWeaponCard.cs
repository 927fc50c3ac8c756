/*
 * A Rogue weapon item card. Init fills in the parent card's stats and the Ambush keyword, the AI
 * scores it as a hero item, and CheckHasAmbush limits ambush to the owner's hero.
 */
using UnityEngine;

public class AmbushWeaponCard : SpecificCard {
	public AmbushWeaponCard() {}

	public override void Init() {
		this.parent.rarity = RarityEnum.Common;
		this.parent.usableBy = UsableBy.Rogue;
		this.parent.cardType = CardTypeEnum.Item;
		this.parent.cardSubType = CardSubTypeEnum.Weapon;
		this.parent.castCost = 4;
		this.parent.attack = 1;
		this.parent.durability = 4;
		this.parent.keywords = KeywordAbilities.Ambush;
	}
	
	public override float AI_ActionScore() {
		return AI_ActionScoreHeroItem();
	}

	/// <summary>
	/// Returns true only when check is the hero that GameModel.GetHero returns for this weapon's
	/// parent card. Allies and every other card get false.
	/// </summary>
	public override bool CheckHasAmbush(ShadowEraCard check) {
		if(check != GameModel.GetHero(parent)) {
			return false;
		}

		return true;
	}
}
