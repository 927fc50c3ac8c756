/*
 * An Uncommon Mage ability costing 5 that deals 5 fire damage to both heroes and to every ally on
 * both sides, including the caster's own. Its AI score sets the value of the enemy allies against
 * the loss of its own allies and weighs how close each hero is to death.
 */
using UnityEngine;

public class SuperNovaCard : SpecificCard
{
	public SuperNovaCard()
	{
	}
	
	override public void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;

		parent.castCost = 5;
	}
	
	override public void OnCast()
	{
		MoveToCastPosition();
		DoEffect("sfx/SuperNovaMage", null, 12.0f );
		// The caster's own hero takes the same 5 damage as the enemy hero.
		GameModel.GetHero().Damage(5, 10f, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);
		GameModel.GetEnemyHero().Damage(5, 10f, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);

		for (int i=0; i < GameModel.AlliesCount(); ++i)
		{
			GameModel.GetAlly(i).Damage(5, 10f, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);
		}
		
		for(int i=0; i < GameModel.EnemyAlliesCount(); ++i)
		{
			GameModel.GetEnemyAlly(i).Damage(5, 10f, GameModel.GetHero(), false, false, AttackTypeEnum.Fire);
		}
		
		MoveCastCardToGraveyard();	
	}
	
	override public float AI_ActionScore()
	{
		int allyTotal=0;
		ShadowEraCard hero, card;
		
		for (int i = 0; i < GameModel.EnemyAlliesCount(); ++i)
		{
			card = GameModel.GetEnemyAlly( i );
			// Health below 4 still counts as 4, and the result is weighted by the card's cost. For
			// example, an ally with 4 health and cost 3 adds 12.
			allyTotal += Mathf.Max( 4, card.curHealth ) * card.castCost;
		}
		
		for (int i = 0; i < GameModel.AlliesCount(); ++i)
		{
			card = GameModel.GetAlly( i );
			allyTotal -= Mathf.Max( 4, card.curHealth ) * card.castCost;
			// Each own ally that could still attack costs a further 100, which strongly
			// discourages wiping out a board that is ready to attack.
			if (card.CanAttack() )
				allyTotal -= 100;
		}
		
		hero = GameModel.GetEnemyHero();
		if( hero.curHealth <= 5 ) allyTotal += 100;

		hero = GameModel.GetHero();
		if( hero.curHealth <= 5 ) allyTotal -= 200;
		
		// Dividing by this card's cost of 5 gives the score. For example, -12 becomes -2.4 and 88
		// becomes 17.6.
		float score = allyTotal / (float)parent.castCost;
		return score;
	}	
}
