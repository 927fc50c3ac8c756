/// <summary>
/// Plays as a Warrior support ability that GameModel.AddItem keeps in play as an item. While it is
/// in play, every ally on its owner's side counts as a defender and takes 1 less damage per hit, so
/// a 2-damage hit lands as 1. OnTurnStart destroys it.
/// </summary>
public class AllyGuardItemCard : SpecificCard
{

	public override void Init()
	{
		parent.rarity 	   = RarityEnum.Common;
		parent.usableBy    = UsableBy.Warrior;
		parent.cardType    = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost    = 2;
	}

	public override bool CanCast()
	{
		return CanCastOnlyOneItem();
	}

	public override void OnCast()
	{
		GameModel.AddItem(parent);
	}

	public override void OnTurnStart()
	{
		parent.DestroyCard();
	}

	public override bool CheckIsDefender(ShadowEraCard checkCard, ShadowEraCard attacker)
	{
		if (checkCard.ownerSide != parent.ownerSide) {return false;}
		if (checkCard.cardType != CardTypeEnum.Ally) {return false;}
		return true;
	}

	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if (check.ownerSide != parent.ownerSide) {return 0;}
		if (check.cardType != CardTypeEnum.Ally) {return 0;}
		return 1;
	}

}
