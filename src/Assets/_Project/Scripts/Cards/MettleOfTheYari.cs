/// <summary>
/// A warrior attachment that sits on the hero. Each time its owner casts a warrior card during
/// their own turn, other than a weapon or armor, it heals the hero and every one of the owner's
/// Yari allies by 1. Only one copy may be on the hero at a time, matched by cardNumber and cardSet.
/// </summary>
public class MettleOfTheYari : SpecificCard
{
	public MettleOfTheYari()
	{
	}
	public override void Init()
	{
		parent.cardName = "Mettle of the Yari";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;	
		parent.castCost = 4;
	}
	
	public override int NumberOfTargets()
	{
		return 0;
	}
	
	public override bool CanCast()
	{
		ShadowEraCard hero = GameModel.GetHero();
		for(int i = 0; i < hero.attachedCards.Count; i++)
		{
			if(hero.attachedCards[i].cardNumber == parent.cardNumber && hero.attachedCards[i].cardSet == parent.cardSet)
			{
				return false;
			}
		}
		return true;
	}
	
	public override void OnCast()
	{
		ShadowEraCard hero = GameModel.GetHero();
		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard(parent);
		
		DoEffect("sfx/PriestBuff", hero, 3.0f);
	}
	
	public override void OnCardCast(ShadowEraCard check)
	{
		if(GameModel.CurSide() != parent.ownerSide)
		{
			return;
		}
		// This is a bit test, so a usableBy that combines Warrior with other flags still counts.
		if((check.usableBy & UsableBy.Warrior) != UsableBy.Warrior)
		{
			return;
		}
		if(check.cardSubType == CardSubTypeEnum.Weapon || check.cardSubType == CardSubTypeEnum.Armor)
		{
			return;
		}
		
		ShadowEraCard hero = GameModel.GetHero(parent.ownerSide);
		hero.Heal(1, parent);
		for(int i = 0; i < GameModel.AlliesCount(parent.ownerSide); i++)
		{
			ShadowEraCard curCard = GameModel.GetAlly(parent.ownerSide, i);
			if(curCard.cardSubType == CardSubTypeEnum.Yari)
			{
				curCard.Heal(1, parent);
			}
		}
	}
}
