/*
 * Valnotec ally whose passive sends friendly Valnotec allies killed in combat back into their
 * owner's deck, then draws for that owner. It follows each victim through three hooks in order.
 * OnDamage records an ally taking lethal damage during combat, and OnDestroyed moves it to the
 * shuffle list. OnEnterGraveyard then takes it from graveyard to deck, shuffles and draws. Both
 * lists are cleared at every turn start and end, so no entry carries over between turns.
 */
using UnityEngine;
using System.Collections.Generic;

public class Soothjaw : SpecificCard
{
	List<ShadowEraCard> alliesKilledInCombat = new List<ShadowEraCard>();
	List<ShadowEraCard> alliesToShuffleIntoDeck = new List<ShadowEraCard>();
	
	public Soothjaw() {}

	public override void Init ()
	{
		parent.cardName = "Soothjaw";
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Valnotec;
		
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.Valnotec;
		
		parent.castCost = 4;
		
		parent.attack = 3;
		parent.maxHealth = 5;
		parent.attackType = AttackTypeEnum.Claw;
	}
	
	public override bool CanCast ()
	{
		return CanCastOnlyOneAlly ();
	}
	
	public override void OnDamage (ShadowEraCard damagedCard, DamageInfo di)
	{
		if(damagedCard.cardType != CardTypeEnum.Ally)
			return;
		
		if(damagedCard.ownerSide != parent.ownerSide)
			return;
		
		if(damagedCard.cardSubType != CardSubTypeEnum.Valnotec)
			return;
		
		if(GameModel.CheckCanUsePassiveAbilities (parent) == false)
			return;
		
		// Lethal means damage at least equal to current health: 3 damage on a 3-health ally
		// counts, 2 does not.
		if(di.damage < damagedCard.curHealth)
			return;
		
		if(GameModel.gameData.inCombat == false)
			return;
		
		alliesKilledInCombat.Add (damagedCard);
	}
	
	public override void OnDestroyed (ShadowEraCard card)
	{
		if(card.cardType != CardTypeEnum.Ally)
			return;
		
		if(card.ownerSide != parent.ownerSide)
			return;
		
		if(card.cardSubType != CardSubTypeEnum.Valnotec)
			return;

		if(alliesKilledInCombat.Contains (card))
		{
			alliesToShuffleIntoDeck.Add (card);
			alliesKilledInCombat.Remove (card);
		}
	}
	
	public override void OnEnterGraveyard (ShadowEraCard check)
	{
		if(alliesToShuffleIntoDeck.Contains (check))
		{
			if(GameModel.GraveyardContains (check))
			{
				GameModel.RemoveGraveyard (check);
				GameModel.AddDeck (check);
				
				int side = check.originalOwner;
				// The shuffle factor sums both deck sizes and both heroes' health, for example 20
				// + 18 + 15 + 12 = 65.
				int factor = GameModel.DeckCount () + GameModel.EnemyDeckCount ()
						+ GameModel.GetHero ().curHealth + GameModel.GetEnemyHero ().curHealth;
				GameModel.ShuffleDeck (side, factor);
				
				check.ResetCard ();
				check.ownerSide = side;
				
				GameModel.Draw (side);
			}
			
			alliesToShuffleIntoDeck.Remove (check);
		}
	}
	
	public override void OnTurnStart ()
	{
		alliesKilledInCombat.Clear ();
		alliesToShuffleIntoDeck.Clear ();
	}
	
	public override void OnTurnEnd ()
	{
		alliesKilledInCombat.Clear ();
		alliesToShuffleIntoDeck.Clear ();
	}
}
