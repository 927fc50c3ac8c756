/*
 * Defines a Hunter bow weapon that plays a buff effect on its hero when cast. CheckIsDefender
 * answers true only for this card's own hero. GetDefendDamageIncrease gives 1 for this card until
 * OnKilled fires.
 */
using UnityEngine;

public class KilledDefenderWeapon : SpecificCard {
	public KilledDefenderWeapon() {}
	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Hunter;	
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 5;
		parent.attack = 1;
		parent.durability = 5;
		parent.attackType = AttackTypeEnum.Bow;
	}

	public override float AI_ActionScore() {
		return AI_ActionScoreHeroItem();
	}

	/// <summary>
	/// Cleared on each cast and set by OnKilled; while it is true the defend increase is 0.
	/// </summary>
	bool killed;

	public override void OnCast() {
		base.OnCast();
		DoEffect("sfx/PriestBuff", GameModel.GetHero(), 3.0f);
		killed = false;
	}

	public override bool CheckIsDefender(ShadowEraCard checkCard, ShadowEraCard attacker) {
		if (checkCard != GameModel.GetHero(parent))
			return false;

		return true;
	}

	public override int GetDefendDamageIncrease(ShadowEraCard check, int dmg) {
		if (check != parent)
			return 0;

		if (killed)
			return 0;

		return 1;
	}

	public override void OnKilled() {
		killed = true;
	}
}
