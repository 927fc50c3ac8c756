/*
 * Implements an ability that removes from the game every ally on both sides that has a positive
 * frozenCountdown and lacks steadfast. OnCast puts the card in its cast position, sweeps the
 * friendly list and then the enemy list, and finally moves the cast card to the graveyard. The
 * test freezes one ally on each side and expects only the unfrozen ones to remain.
 */
using UnityEngine;
using SharpUnit;

public class FrozenPurgeCard : SpecificCard
{
	public FrozenPurgeCard()
	{
	}
	
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Mage;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 4;
	}
	
	public override void OnCast()
	{
		MoveToCastPosition();
		
		// normal allies
		for(int i = 0; i < GameModel.AlliesCount(); i++)
		{
			ShadowEraCard card = GameModel.GetAlly(i);
			// An ally counts as frozen only while frozenCountdown is above 0.
			if(card.frozenCountdown > 0.0f && !GameModel.CheckHasSteadfast(card))
			{
				GameModel.RemoveFromTheGame(card);
				// Removal shifts later allies down one index, so i is stepped back; with allies [A
				// frozen, B], removing A at i=0 and stepping back means B is read at index 0
				// rather than skipped.
				i--;
			}
		}
		
		// enemy allies 
		for(int i = 0; i < GameModel.EnemyAlliesCount(); i++)
		{
			ShadowEraCard card = GameModel.GetEnemyAlly(i);
			if(card.frozenCountdown > 0.0f && !GameModel.CheckHasSteadfast(card))
			{
				GameModel.RemoveFromTheGame(card);
				i--;
			}
		}
		
		
		// Whisk card to graveyard
		MoveCastCardToGraveyard();
	}
}


public class FrozenPurgeCard_Test : TestCase
{
	private ShadowEraCard testCard;
	
	public FrozenPurgeCard_Test ()
	{
	}
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel();
		
		testCard = new ShadowEraCard(49, CardSet.Prophecies);
	}
	
	public override void TearDown ()
	{
	}
	
	[Test]
	public void TestFrozenTargetAreKilled()
	{
		ShadowEraCard target = new ShadowEraCard(21, 1);
		GameModel.AddAlly(target);
		target.Freeze(2.0f);
		
		ShadowEraCard target2 = new ShadowEraCard(21, 1);
		GameModel.AddAlly(target2);
		
		
		ShadowEraCard target3 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target3);
		target3.Freeze(2.0f);
		
		ShadowEraCard target4 = new ShadowEraCard(21, 0);
		GameModel.AddAlly(target4);
		
		GameModel.AddHand(testCard);
		GameModel.Cast(testCard);

		target.Update(5.0f);
		target2.Update(5.0f);
		target3.Update(5.0f);
		target4.Update(5.0f);

		Assert.AreEqual(1, GameModel.AlliesCount());
		// Removed from the game rather than sent to the graveyard, so GraveyardContains stays
		// false.
		Assert.False(GameModel.GraveyardContains(target3));

		Assert.AreEqual(1, GameModel.EnemyAlliesCount());
		Assert.False(GameModel.GraveyardContains(target));
	}
}
