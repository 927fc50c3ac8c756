/*
 * Shadow ability with no targets that destroys the ally with the highest attack on either side,
 * with 99 damage credited to the player's hero, then goes to the graveyard. Friendly allies are
 * scanned first.
 */
using UnityEngine;

using SharpUnit; 

public class TheHarderTheyFall : SpecificCard {

	public override void Init(){
		parent.cardName = "The Harder They Fall";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Shadow;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.castCost = 4;
	}
	
	public override bool CanCast() {
		return GameModel.AlliesCount() > 0 || GameModel.EnemyAlliesCount() > 0;
	}

	public override void OnCast() {
		ShadowEraCard toKill = null;
		int atk = -999;
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			ShadowEraCard c = GameModel.GetAlly(i);
			// Strict > keeps the first ally found with the top attack, so friendly allies win
			// ties. Friendly 3 and enemy 3 attack make the friendly ally the target.
			if (c.attack > atk) {
				toKill = c;
				atk = c.attack;
			}
		}		
		for(int i=0; i<GameModel.EnemyAlliesCount(); i++){
			ShadowEraCard c = GameModel.GetEnemyAlly(i);
			if(c.attack > atk){
				toKill = c;
				atk = c.attack;
			}
		}
		if(toKill != null){
			toKill.Damage(99,0.5f,GameModel.GetHero());
		}
		
		MoveCastCardToGraveyard();
	}
}

public class TheHarderTheyFall_Test : TestCase{
	ShadowEraCard testCard;
	
	public override void SetUp ()
	{
		GameModel.model = new GameModel ();
		
		testCard = new ShadowEraCard(146, CardSet.Fates);
		GameModel.AddHand (testCard);
	}
	
	public override void TearDown ()
	{
		
	}
	
	[Test]
	public void TestAbility(){
		
		
	}
	
}
