using System.Collections.Generic;
using SharpUnit;

/// <summary>
/// Priest attachment that sets an enemy ally on fire. On our turn, if this card was the ability
/// last targeted and is then detached, it returns to items. From there a free ability deals 4 magic
/// damage and sends it back to hand.
/// </summary>
public class EmbersOfTheJust : SpecificCard 
{
	/// <summary>
	/// Set in OnTargeted and cleared at turn end. Detatch bounces only while this equals parent.
	/// </summary>
	ShadowEraCard lastTargetedAbility;
	ShadowEraCard lastTargeter;
	
	public override void Init()
	{
		parent.cardName = "Embers of the Just";

		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;

		parent.castCost = 2;
	}

	public override bool CanCast()
	{
		return GetTargets().Count > 0;
	}

	public override List<ShadowEraCard> GetTargets()
	{
		return GetTargets_EnemyAllies_ForAttachment();
	}

	public override int NumberOfTargets()
	{
		return 1;
	}

	public override void StartTargeting()
	{
		targets.Clear();
		
		MoveToCastPosition();
		MoveCameraToEnemy();
	}

	public override void OnCast()
	{
		targets[0].AttachCard(parent);
		
		// An immune host still gets the attachment; only the fire is skipped.
		if(GameModel.CheckImmuneToEnemyAttachments(parent.attachedTo))
			return;
		
		targets[0].SetOnFire(parent);
	}
	
	public override void OnTargeted(ShadowEraCard targeter, ShadowEraCard target)
	{
		if(GameModel.CurSide() != parent.ownerSide) //only our turn
			return;
		
		if(target.cardType == CardTypeEnum.Ability) {//if we were just targeted by an ability, record the ability and it's targeter
			lastTargetedAbility = target;
			lastTargeter = targeter;
		}
		else if(lastTargeter != targeter){ //if we were targeted by another special card other than an ability, reset the recording
			lastTargetedAbility = null;
			lastTargeter = null;
		}
	}
	
	public override void Detatch(bool dontKill, bool parentLeftPlay)
	{
		if(parent.gameObject) //we need due to dying and detatching process sometimes occuring all in the same frame
			parent.gameObject.transform.parent = null;
		ShadowEraCard temp = parent.attachedTo;
		// Leaves the host's list before either branch, so both bounce and destroy detach cleanly.
		temp.attachedCards.Remove(parent);
		
		if(dontKill)
			return;
		
		if(lastTargetedAbility == parent && parent.ownerSide == GameModel.CurSide() && !GameModel.isSimulating) { //bounce the card back into our hand if the conditinos were fulfilled
			// Destroy handlers still run for the bounced card, even though it goes to items, not
			// the graveyard.
			GameModel.OnDestroyed (parent);
			parent.attachedTo = null;
			GameModel.AddItem(parent); //THIS IS THE PART THAT BOUNCES US BACK
			UpdateHand(); 
			if(GameController.queuedClickedCard != null)
				GameController.prevClickedCard = parent; //save to prev so the ability description doesn't blip out
			else
				GameController.queuedClickedCard = parent; //set for ability to be activated later
			ClearTargets(); //don't force players to target with us again
			GameModel.GetActionReadyCards(); //see if we can activate an ability right away
		}
		else {
			parent.DestroyCard();
		}
	}
	
	public override int AbilityCost()
	{
		// 99 keeps the ability unaffordable except while the bounce has it queued.
		if(GameController.queuedClickedCard == null) //we only need to expend actions if we're bouncing
			return 99;
		else
			return 0;
	}
	
	public override int NumberOfAbilityTargets()
	{
		if(GameController.queuedClickedCard == null)
			return 0;	
		
		if(GetAbilityTargets().Count == 0) //if no targets available, don't ask player to choose
			return 0;
		else
			return 1;
	}
	
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		return GetTargets_AllEnemies(); //at most we can deal damage to enemy ally or enemy hero at her death
	}
	
	public override bool CanUseAbility()
	{
		return (GameController.queuedClickedCard != null && GetAbilityTargets().Count > 0);
	}
	
	public override bool CanBeCanceled()
	{
		// Cancelable only outside an ability use, so the bounce ability cannot be backed out of.
		if(!GameModel.gameData.isAbility)
			return true;
		return false; 
	}
	
	public override void OnUseAbility()
	{	if(targets.Count > 0 && !GameModel.CheckImmuneToEnemyAttachments(targets[0]))
		targets[0].Damage(4, 0.5f, GameModel.GetHero(parent), false, false, AttackTypeEnum.Magic); //deal damage to ally/hero
	
		GameModel.RemoveItem(parent); //also move ourselves back from items to hand or graveyard
		// Fewer than 7 cards means back to hand; with 7 or more it goes to the graveyard.
		if(GameModel.HandCount() < 7) {
	        GameModel.AddHand(parent);
			parent.ResetCard();
		}
		else {
			GameModel.AddGraveyard (parent);
		}
	}
	
	public override void OnTurnEnd() //clear our recording flags
	{
		lastTargetedAbility = null;
		lastTargeter = null;
	}
}
public class EmbersOfTheJust_Test : TestCase
{
	private ShadowEraCard testCard;

	public EmbersOfTheJust_Test() //This empty constructor prevents earlier versions of MonoDevelop from complaining that a construcor is missing
	{
	}

	public override void SetUp()
	{
		GameModel.model = new GameModel();
		testCard = new ShadowEraCard(94, CardSet.Fates);
		GameModel.AddHand(testCard);
	}

	public override void TearDown()
	{
	}

	[Test]
	public void TestOnAlly()
	{
		ShadowEraCard enemyHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(enemyHero);
		
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		
		ShadowEraCard enemyAlly = new ShadowEraCard(53, 1);
		GameModel.AddAlly(enemyAlly);
		enemyAlly.SetExhausted(false);
		
		GameModel.EndTurn();
		
		Assert.True(enemyAlly.CanUseAbility());
		
		GameModel.EndTurn();
		
		GameModel.Cast(testCard);
		testCard.SetTarget(enemyAlly);
		testCard.OnCast();
		
		GameModel.EndTurn();
		
		Assert.True(enemyAlly.isOnFire);
		Assert.True(enemyAlly.CanUseAbility());
		
		GameModel.EndTurn();
		
		int prevHeroHealth = hero.curHealth;
		
		ShadowEraCard inkfallSage = new ShadowEraCard(156, 0);
		GameModel.AddHand(inkfallSage);
		
		GameModel.Cast(inkfallSage);
		// Targeting testCard with inkfallSage is what sets up the bounce.
		inkfallSage.SetTarget(testCard);
		inkfallSage.OnCast();
		
		Assert.True(testCard.CanUseAbility());
		GameModel.Cast(testCard, true);
		testCard.SetTarget(hero);
		testCard.OnUseAbility();
		
		Assert.AreEqual(prevHeroHealth-4, hero.curHealth);
	}
	
	[Test]
	public void TestOnHeroWithSpelleaters()
	{
		ShadowEraCard enemyHero = new ShadowEraCard(1, 0);
		GameModel.SetHero(enemyHero);
		
		ShadowEraCard hero = new ShadowEraCard(1, 1);
		GameModel.SetHero(hero);
		
		ShadowEraCard enemyAlly = new ShadowEraCard(53, 1);
		GameModel.AddAlly(enemyAlly);
		enemyAlly.SetExhausted(false);
		
		GameModel.EndTurn();
		
		ShadowEraCard spellEaters = new ShadowEraCard(180, 1);
		GameModel.AddItem(spellEaters);
		
		Assert.True(enemyAlly.CanUseAbility());
		
		GameModel.EndTurn();
		
		int prevHeroHealth = hero.curHealth;
		
		GameModel.Cast(testCard);
		testCard.SetTarget(enemyAlly);
		testCard.OnCast();
		
		ShadowEraCard inkfallSage = new ShadowEraCard(156, 0);
		GameModel.AddHand(inkfallSage);
		
		GameModel.Cast(inkfallSage);
		inkfallSage.SetTarget(testCard);
		inkfallSage.OnCast();
		
		Assert.True(testCard.CanUseAbility());
		GameModel.Cast(testCard, true);
		testCard.SetTarget(hero);
		testCard.OnUseAbility();
		
		// With spellEaters in play the bounced ability deals no damage.
		Assert.AreEqual(prevHeroHealth, hero.curHealth);
		
	}
}
