public class TomeOfBlessings : SpecificCard 
{

	public override void Init()
	{
		parent.cardName = "Tome of Blessings";

		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;

		parent.castCost = 2;
	}
	
	public override bool CanCast()
	{
		return CanCastOnlyOneItem();
	}
	
	/// <summary>
	/// Own allies with any attached card take 2 less combat damage, e.g. a 5-damage attack deals 3.
	/// Other damage and allies with nothing attached are unaffected.
	/// </summary>
	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
	{
		if(check.ownerSide != parent.ownerSide)
			return 0;
		
		if(check.cardType != CardTypeEnum.Ally)//effect only applies to allies
			return 0;
		
		if(!isCombatDamage) //effect only applies to combat damage
			return 0;
        
		if(check.attachedCards.Count > 0) //return 2 damage reduction if the ally has an attached card
            return 2;
        
		return 0;
	}
}
