/// <summary>
/// An undead ally that, when at least three undead cards are in the graveyard, deals 2 ice damage
/// to a chosen target on cast. When it is destroyed as its side's only ally, it returns to its
/// original owner's hand if that hand holds fewer than 7 cards. OnDestroyed sets returnToHand and
/// adds the card to hand; OnEnterGraveyard then reads the flag and lifts the card out of the
/// graveyard if it lands there.
/// </summary>
public class Derkan : SpecificCard
{
	/// <summary>
	/// Set only by OnDestroyed, and cleared in OnEnterGraveyard when the hand is full.
	/// </summary>
	bool returnToHand;
	
	public Derkan()
	{
	}
	public override void Init()
	{
		parent.cardName = "Der'kan";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Undead;
		
		parent.castCost = 4;
		parent.attack = 3;
		parent.maxHealth = 4;
		parent.attackType = AttackTypeEnum.Ice;
		
		returnToHand = false;
	}
	
	public override bool CanCast()
	{
		return CanCastOnlyOneAlly();
	}
	
	public override int NumberOfTargets()
	{
		int undeadCount = 0;
		for(int i = 0; i < GameModel.GraveyardCount(); i++)
		{
			ShadowEraCard card = GameModel.GetGraveyard(i);
			if(card.cardSubType == CardSubTypeEnum.Undead)
			{
				undeadCount++;
			}
		}
		if(undeadCount >= 3)
		{
			return 1;
		}
		return 0;
	}
	
	public override void OnCast()
	{
		GameModel.AddAlly(parent);
		if(targets.Count > 0)
		{
			targets[0].Damage(2, 0.0f, parent, false, false, AttackTypeEnum.Ice);
		}
		targets.Clear();
	}
	
	public override void OnDestroyed(ShadowEraCard card)
	{
		if(card != parent)
		{
			return;
		}
		if(!(GameModel.CheckCanUsePassiveAbilities(parent)))
		{
			return;
		}
		if(GameModel.AlliesCount(parent.ownerSide) > 1)
		{
			return;
		}
		int otherSide = parent.originalOwner;
		if(GameModel.HandCount(otherSide) < 7)
		{
			returnToHand = true;
			// ownerSide is switched to the original owner only for AddHand, so the card goes to
			// that player's hand, and is then restored.
			int temp = parent.ownerSide;
			parent.ownerSide = otherSide;
			GameModel.AddHand(parent);
			parent.ownerSide = temp;
		}
	}
	
	public override void OnEnterGraveyard(ShadowEraCard check)
	{
		if(check != parent)
		{
			return;
		}
		if(!(returnToHand))
		{
			return;
		}
		if(GameModel.GraveyardContains(check))
		{
			if(GameModel.HandCount(parent.ownerSide) < 7)
			{
				GameModel.AddHand(parent);
				GameModel.RemoveGraveyard(parent);
				parent.ResetCard();
			}
			else
			{
				returnToHand = false;
			}
		}
	}
}
