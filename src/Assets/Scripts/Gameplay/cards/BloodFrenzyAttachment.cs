/// <summary>
/// A Warrior attachment costing 3 that goes onto the hero returned by GameModel.GetHero() and, at
/// each turn start, draws a card for the current side and then deals 1 damage to the current hero.
/// CanCast blocks a second copy: it looks for an attached card with the same number and set. The AI
/// plays it only while it can be cast and its hero holds at least half health.
/// </summary>
public class BloodFrenzyAttachment : SpecificCard
{
	public BloodFrenzyAttachment()
	{
	}
	
	override public void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Warrior;
		parent.cardType = CardTypeEnum.Ability;
		
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 3;
	}
	
	override public int NumberOfTargets()
	{
		return 0;
	}
	
	override public bool CanCast()
	{		
		ShadowEraCard hero = GameModel.GetHero();
		for (int i = 0; i < hero.attachedCards.Count; ++i)
		{
			if (hero.attachedCards[i].cardNumber == parent.cardNumber 
				&& hero.attachedCards[i].cardSet == parent.cardSet)
			{
				return false;					
			}
		}
		return true;
	}
	
	override public void OnCast()
	{
		ShadowEraCard hero = GameModel.GetHero();

		parent.attachedTo = GameModel.GetHero();
		hero.AttachCard( parent );
		
		DoEffect("sfx/PriestBuff", parent.attachedTo, 3.0f);
	}
	
	override public void OnTurnStart()
	{
		GameModel.Draw(GameModel.CurSide());
		GameModel.GetHero().Damage(1, 0.1f, GameModel.GetHero());		
	}
	
	override public float AI_ActionScore()
	{
		if( CanCast() == false ) return -100.0f;
		// maxHealth / 2 is integer division. With a max of 30 the cutoff is 15, so 14 health
		// scores -100 and 15 scores 100.
		if( GameModel.GetHero( parent ).curHealth < ( GameModel.GetHero( parent ).maxHealth / 2 ) ) return -100.0f;
		return 100.0f;
	}	
}
