/*
 * Mage Homunculus ally with electric attacks that ignores electric damage to itself and grows from
 * electric damage dealt to cards. GetDamageReduction cancels any electric hit on it. OnDamage
 * gives +1 attack and +1 health, at most once per turn, for an electric hit above zero from a hero
 * or with no source. It does not grow if it is the card hit and the hit would kill it.
 */
using SharpUnit;



public class ThunderstoneGolem : SpecificCard
{
	/// <summary>
	/// This bool is set to true to prevent multiple triggers of the ability.
	/// </summary>
	bool hasTriggeredThisTurn;

	public override void Init ()
	{
        parent.cardName = "Thunderstone Golem";
        parent.rarity = RarityEnum.Common;
        parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Homunculus;
		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 5;
		hasTriggeredThisTurn = false;
		parent.attackType = AttackTypeEnum.Electric;
	}

	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum incomingAttackType)
	{
        if (GameModel.CheckCanUsePassiveAbilities(parent) == false)
            return 0;
		if (check != parent)
			return 0;

		if (incomingAttackType == AttackTypeEnum.Electric)
			return damage + 99;

		return 0;
	}

	public override void OnDamage (ShadowEraCard damagedCard, DamageInfo di)
	{
        if (GameModel.CheckCanUsePassiveAbilities(parent) == false)
            return;
        // A source other than a hero stops the growth; damage with no source still counts.
        if (di.source != null && di.source.cardType != CardTypeEnum.Hero)
            return;
		if (hasTriggeredThisTurn == true)
			return;
		if (parent.curHealth == 0)
			return;
		// A hit on itself equal to or above its current health is lethal, so it does not grow from
		// it.
		if (parent == damagedCard && di.damage >= parent.curHealth)
			return;

		if (di.damageType == AttackTypeEnum.Electric && di.damage > 0)
		{
			parent.GainBaseAttack (1);
			parent.GainHealth (1);
			hasTriggeredThisTurn = true;
		}
	}

	public override void OnTurnStart ()
	{
		// The flag is reset at both turn start and turn end, so the once-per-turn limit applies to
		// each player's turn.
		hasTriggeredThisTurn = false;
	}

	public override void OnTurnEnd ()
	{
		hasTriggeredThisTurn = false;
	}
}
