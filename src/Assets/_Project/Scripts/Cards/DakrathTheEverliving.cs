/// <summary>
/// An undead ally that can't be frozen, disabled or incapacitated while its passive abilities are
/// usable. For each positive damage amount passed to GetDealtDamageReduction it discards the last
/// card of its owner's deck and reports a reduction of 2.
/// </summary>
public class DakrathTheEverliving : SpecificCard
{
	public DakrathTheEverliving()
	{
	}
	public override void Init()
	{
		parent.cardName = "Dakrath the Everliving";
		parent.rarity = RarityEnum.Epic;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Undead;
		
		parent.castCost = 7;
		parent.attack = 5;
		parent.maxHealth = 5;
	}
	
	public override bool CanCast()
	{
		return CanCastOnlyOneAlly();
	}
	
	public override bool CanBeFrozen()
	{
		// The three Can... methods share this shape: they return true only when passives are
		// blocked, so the immunities switch off with them.
		if(!(GameModel.CheckCanUsePassiveAbilities(parent)))
		{
			return true;
		}
		return false;
	}
	
	public override bool CanBeDisabled()
	{
		if(!(GameModel.CheckCanUsePassiveAbilities(parent)))
		{
			return true;
		}
		return false;
	}
	
	public override bool CanBeIncapacitated()
	{
		if(!(GameModel.CheckCanUsePassiveAbilities(parent)))
		{
			return true;
		}
		return false;
	}
	
	public override int GetDealtDamageReduction(int damage, bool isCombatDamage)
	{
		if(damage <= 0)
		{
			return 0;
		}
		// With an empty deck nothing is discarded and the reduction is 0.
		if(GameModel.DeckCount(parent.ownerSide) == 0)
		{
			return 0;
		}
		ShadowEraCard cardToDiscard = GameModel.GetDeck(parent.ownerSide, GameModel.DeckCount(parent.ownerSide) -1); //top deck card
		GameModel.AddGraveyard(cardToDiscard);
		GameModel.RemoveDeck(cardToDiscard);
		GameModel.OnDiscardFromDeck(parent.ownerSide);
		return 2;
	}
}
