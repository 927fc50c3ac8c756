/*
 * Human attachment for one friendly ally. It raises that ally's attack by 2 if the ally is Templar
 * or TwilightTribe, and by 1 otherwise. OnCast attaches the card and then has the ally recompute
 * its attack, which reads GetAttackValueChange.
 */
using UnityEngine;
using System.Collections.Generic;

using SharpUnit; 

public class StrengthOfConviction : SpecificCard {
	public override void Init(){
		parent.cardName = "Strength of Conviction";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Human;
		parent.cardType = CardTypeEnum.Ability;
		parent.cardSubType = CardSubTypeEnum.Attachment;
		parent.castCost = 1;
	}

	public override bool CanCast(){
		return GetTargets().Count>0;
	}

	public override List<ShadowEraCard> GetTargets(){
		return GetTargets_FriendlyAllies_ForAttachment();
	}

	public override int NumberOfTargets(){
		return 1;		
	}

	public override void StartTargeting(){
		MoveToCastPosition ();
		MoveCameraToPlayer ();
	}
		
	public override void OnCast(){
		targets[0].AttachCard(parent);
		// Attack is recomputed right after attaching so the bonus applies at once.
		targets[0].UpdateAttack();
	}

	public override int GetAttackValueChange(ShadowEraCard card){
		// Only the ally carrying this card gets a bonus; every other card reports 0.
		if(card != parent.attachedTo){
			return 0;
		}
		// A Templar ally with 2 attack goes to 4; any other subtype with 2 attack goes to 3.
		if(card.cardSubType == CardSubTypeEnum.Templar || card.cardSubType == CardSubTypeEnum.TwilightTribe){
			return 2;
		}
		return 1;
	}
}

public class StrengthOfConviction_Test : TestCase
{
	ShadowEraCard testCard;

	public override void SetUp ()
	{
		GameModel.model = new GameModel ();

		testCard = new ShadowEraCard(132,CardSet.Fates);

		GameModel.AddHand(testCard);
	}
	
	public override void TearDown ()
	{
		
	}

	[Test]
	public void TestAbility(){

        
	}
}
