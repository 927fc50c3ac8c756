/// <summary>
/// Shadow fire ally. When cast it joins the allies and then deals 2 fire damage to every ally on
/// both sides, itself included. Its passive makes it immune to fire damage, but ice damage or
/// freezing destroys it.
/// </summary>
public class FireNovaCard : SpecificCard
{
	public override void Init()
	{
		parent.rarity    = RarityEnum.Rare;
		parent.usableBy  = UsableBy.Shadow;
		parent.cardType  = CardTypeEnum.Ally;
		parent.attackType	= AttackTypeEnum.Fire;
		parent.castCost  = 5;
		parent.attack    = 4;
		parent.maxHealth = 3;
	}

	public override void OnCast()
	{
		// Added before the loops, so the card is among the allies that take the 2 fire damage and
		// its own fire immunity has to absorb it.
		GameModel.AddAlly(parent);
		for (int i=0; i<GameModel.AlliesCount(); i++) {
			GameModel.GetAlly(i).Damage(2, 0, parent, false, false, AttackTypeEnum.Fire);
		}
		for (int i=0; i<GameModel.EnemyAlliesCount(); i++) {
			GameModel.GetEnemyAlly(i).Damage(2, 0, parent, false, false, AttackTypeEnum.Fire);
		}
	}

	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) {return 0;}
		if (check != parent) {return 0;}
		if (damageType == AttackTypeEnum.Fire) {
			// Reduction exceeds the damage by 99, so a 2-fire hit gets 101 reduction; the test
			// shows health stays at maximum.
			return damage+99;
		} else {
			return 0;
		}
	}

	public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
	{
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) {return;}
		if (damagedCard != parent) {return;}
		// Only ice-type damage to this card triggers the 99-damage kill.
		if (di.damageType == AttackTypeEnum.Ice) {
			parent.Damage(99);
		}
	}

	public override void OnFrozen()
	{
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) {return;}
		parent.Damage(99);
	}
}
