/// <summary>
/// Defines an ally that absorbs up to 2 points of any damage dealt to itself. It also gains 1 base
/// attack each time damage it deals in combat reaches an enemy ally's current health.
/// </summary>
public class FortifiedWisp : SpecificCard {
	public FortifiedWisp() {}

	public override void Init() {
		parent.cardName = "Fortified Wisp";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.castCost = 4;
		parent.attack = 1;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Electric;
	}

	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) return 0;
		if(check != parent) return 0;
		// The return value is the amount subtracted, capped at 2: a 5-point hit drops to 3, and a
		// 1-point hit is reduced by 1 to 0.
		if(damage > 2) return 2;
		return damage;
	}

	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di) {
		if(!GameModel.CheckCanUsePassiveAbilities(parent)) return;
		if(di.source != parent) return;
		// Damage below the target's current health means the target survived, so there is no gain.
		if(di.damage < damagedCard.curHealth) return;
		if(damagedCard.ownerSide == parent.ownerSide) return;
		if(damagedCard.cardType != CardTypeEnum.Ally) return;
		if(!GameModel.gameData.inCombat) return;
		parent.GainBaseAttack(1);
	}
}
