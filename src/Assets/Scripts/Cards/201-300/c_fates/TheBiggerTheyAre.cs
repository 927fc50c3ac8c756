/*
 * Human ability with no targets that destroys the ally with the highest current health on either
 * side, with 99 damage credited to the player's hero, then goes to the graveyard. Friendly allies
 * are scanned before enemy ones, and ties go to the ally scanned last.
 */
using UnityEngine;

using SharpUnit; 

public class TheBiggerTheyAre : SpecificCard {

	public override void Init(){
		parent.cardName = "The Bigger They Are";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 4;
	}

	public override bool CanCast() {
		return GameModel.AlliesCount() + GameModel.EnemyAlliesCount() > 0;
	}

	public override void OnCast() {
		ShadowEraCard toKill = null;
		// The start value is set low so the first ally scanned is taken.
		int biggestHealth = -999;
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard c = GameModel.GetAlly(i);
			// >= lets a later ally win a tie. A friendly ally and an enemy ally both at 4 health
			// make the enemy one the target.
			if (c.curHealth >= biggestHealth) {
				toKill = c;
				biggestHealth = c.curHealth;
			}
		}

		for(int i=0; i<GameModel.EnemyAlliesCount(); i++){
			ShadowEraCard c = GameModel.GetEnemyAlly(i);
			if(c.curHealth >= biggestHealth){
				toKill = c;
				biggestHealth = c.curHealth;
			}
		}
		// toKill stays null only when neither side has an ally, the case CanCast rejects.
		if(toKill != null){
			toKill.Damage(99,0.5f,GameModel.GetHero());
		}

		MoveCastCardToGraveyard();
	}
}

public class TheBiggerTheyAre_Test : TestCase{
	ShadowEraCard testCard;
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
		
		testCard = new ShadowEraCard(136, CardSet.Fates);
		GameModel.AddHand (testCard);
	}
	
	public override void TearDown ()
	{
		
	}
	
	[Test]
	public void TestAbility(){

		
	}

}
