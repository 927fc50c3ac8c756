/*
 * Human artifact that revives the first of its owner's TwilightTribe allies to be destroyed.
 * OnDestroyed remembers that ally. When the ally then enters the graveyard while this item is
 * still in play, it is pulled back as an ally, stripped of attachments and marked revived, and the
 * item destroys itself. Its 0-cost ability draws a card while the player has at least two
 * TwilightTribe allies. The test checks a revive after a lethal attack.
 */
using UnityEngine;

using SharpUnit; 

public class TwilightEidolon : SpecificCard {

	/// <summary>
	/// Only the first qualifying destroyed ally is kept; later ones are ignored until this field is
	/// cleared.
	/// </summary>
	ShadowEraCard allyToRevive;

	public override void Init(){
		parent.cardName = "Twilight Eidolon";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
	}

	public override bool CanCast(){
		return CanCastOnlyOneItem ();
	}

	public override void OnDestroyed(ShadowEraCard card){
		if((card.ownerSide != parent.ownerSide)){
			return;
		}
		if(card.cardType != CardTypeEnum.Ally){
			return;
		}
		if(card.cardSubType != CardSubTypeEnum.TwilightTribe){
			return;
		}
		if(allyToRevive == null){
			allyToRevive = card;
		}
	}

	public override void OnEnterGraveyard(ShadowEraCard check){
		if(check == allyToRevive){
			// The ally must be in the graveyard and this item among the items. Otherwise the
			// remembered ally is dropped, so the next TwilightTribe ally destroyed can be chosen.
			if(GameModel.GraveyardContains(check) && GameModel.ItemsContains(parent)){
				check.RemoveAttachCards();
				GameModel.RemoveGraveyard(check);
				GameModel.AddAllyWithoutSummoning(check);
				check.revived = true;
				check.revivedBy = parent;
				// The item spends itself with 99 damage after a single revive.
				parent.Damage(99);
			}else{
				allyToRevive = null;
			}
		}
	}
    
    public override int AbilityCost()
    {
        return 0;
    }

	public override bool CanUseAbility ()
	{
		int count = 0;
		for(int i=0; i<GameModel.AlliesCount(); i++){
			ShadowEraCard c = GameModel.GetAlly(i);
			if(c.cardSubType == CardSubTypeEnum.TwilightTribe){
				count ++;
			}
		}
		// One TwilightTribe ally gives a count of 1 and disables the draw.
		if(count<2) return false;
		return true;
	}

	public override void OnUseAbility ()
	{
		GameModel.Draw(parent.ownerSide);
	}
}

public class TwilightEidolon_Test : TestCase
{
	ShadowEraCard testCard;

	public override void SetUp ()
	{
		GameModel.model = new GameModel ();

		testCard = new ShadowEraCard(133,CardSet.Fates);

		GameModel.AddHand(testCard);
	}
	
	public override void TearDown ()
	{
		
	}

	[Test]
	public void TestAbility(){
		GameModel.AddItem (testCard);

		ShadowEraCard c1 = new ShadowEraCard (14, CardSet.Fates);
		ShadowEraCard c2 = new ShadowEraCard (21, CardSet.Crystals,1);
		
		GameModel.AddAlly (c1);
		GameModel.AddAlly (c2);
		// c1 is readied so that it can attack.
		c1.SetExhausted(false);
		
		Assert.AreEqual (3, c1.curHealth);
		Assert.AreEqual (1, c1.attack);
		
		Assert.AreEqual (3, c2.attack);
		
		GameModel.Attack (c1, c2);
		Assert.AreEqual (c2.maxHealth - 1, c2.curHealth);
		
		// c2's 3 attack leaves c1, with 3 health, at 0.
		Assert.AreEqual (0, c1.curHealth);
		
		// After the model advances, the test expects the item in the graveyard, one ally counted
		// and c1 back in play exhausted.
		GameModel.Update (10f);
		Assert.True (GameModel.GraveyardContains (testCard));
		Assert.AreEqual (1, GameModel.AlliesCount ());
		Assert.True (c1.isExhausted);
	}
}
