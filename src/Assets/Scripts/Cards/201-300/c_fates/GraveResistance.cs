/*
 * Shadow support item that reduces each damage instance to its owner's Undead cards by 1. It
 * destroys itself with 99 damage when its turn counter reaches 3. The test case here sets up a
 * card but asserts nothing.
 */
using UnityEngine;
using SharpUnit;

public class GraveResistance : SpecificCard {

	/// <summary>
	/// Reset to 0 on cast and incremented on every OnTurnStart call; the code does not check whose
	/// turn starts.
	/// </summary>
	int turnCount;

	public override void Init(){
		parent.cardName = "Grave Resistance";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Support;
		parent.castCost = 0;
	}

	public override bool CanCast(){
		return CanCastOnlyOneItem ();
	}

	public override void OnCast(){
		GameModel.AddItem(parent);
		turnCount = 0;
	}

	public override void OnTurnStart(){
		turnCount++;
		// Equality makes the self-destruct fire once, on the third OnTurnStart call after casting.
		if(turnCount == 3){
			parent.Damage(99);
		}
	}

	public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType){
		// Enemy cards and non-Undead cards get no reduction. A friendly Undead card hit for 3 gets
		// a reduction of 1.
		if(check.ownerSide != parent.ownerSide) return 0;
		if(check.cardSubType != CardSubTypeEnum.Undead) return 0;
		return 1;
	}
}

public class GraveResistance_Test : TestCase
{
	ShadowEraCard testCard;
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
		
		testCard = new ShadowEraCard(141,CardSet.Fates);
		
		GameModel.AddHand(testCard);
	}
	
	public override void TearDown ()
	{
		
	}
	
	[Test]
	public void TestAbility(){
		
		
	}
}
