/*
 * Defines a hero whose ability picks a castable Valnotec card from hand and summons it, and the
 * summoned card gains 1 base attack and 1 health. OnUseAbility stores the pick in chosenAlly. It
 * then queues a click on that card for the GUI or, while simulating, adds it as an ally directly.
 * OnSummoned buffs that card when it arrives and clears the pick; shadow energy stays marked
 * unused until then.
 */
using UnityEngine;
using System.Collections.Generic;
//Graff Tramplehound
public class ValnotecSummonBuffHero : SpecificCard
{
	/// <summary>
	/// The hand card picked by the ability, kept until it is summoned or the next turn starts.
	/// </summary>
	ShadowEraCard chosenAlly;
	public ValnotecSummonBuffHero() { }
	
	public override void Init()
	{
		parent.cardName = "Graff Tramplehound";

		parent.rarity = RarityEnum.Hero;
		parent.usableBy = UsableBy.Shadow | UsableBy.Valnotec;
		parent.cardType = CardTypeEnum.Hero;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.maxHealth = 28;
		parent.usesShadowEnergy = true;
	}
	
	public override void OnTurnStart()
	{
		// Drops a pick that was never summoned, so a later summon of the same card gets no buff.
		chosenAlly = null;
	}
	
	public override int AbilityCost()
	{
		return 5;
	}
	
	public override int NumberOfAbilityTargets()
	{
		return 1;
	}
	
	public override bool CanUseAbility()
	{
		// Needs at least one candidate, because one target is required.
		return (GetAbilityTargets().Count >= NumberOfAbilityTargets());
	}
	
	public override List<ShadowEraCard> GetAbilityTargets()
	{
		List<ShadowEraCard> cards = new List<ShadowEraCard>();

		for(int i = 0; i < GameModel.HandCount(); i++) {
			ShadowEraCard card = GameModel.GetHand(i);
			
			if(card.cardSubType == CardSubTypeEnum.Valnotec && card.CanCast()) {
				cards.Add(card);
			}
		}
		return cards;
		
	}
	
	public override void StartTargeting()
	{
		MoveCameraToPlayer();
	}
	
	public override void OnUseAbility()
	{
		chosenAlly = targets[0];
		if(!GameModel.isSimulating) {
			GameController.queuedClickedCard = targets[0];
			GameModel.gameData.usedShadowEnergy = false;
		}else {
			//no GUI at this point, cast it manually
			GameModel.AddAlly(chosenAlly);
			GameModel.gameData.usedShadowEnergy = false;
		}
	}
	
	public override void OnSummoned(ShadowEraCard card)
	{
		// Only the summon of the picked card gets the buff.
		if(card != chosenAlly) {
			return;
		}
		
		if(chosenAlly == null) {
			return;
		}
		
		chosenAlly.GainBaseAttack(1);
		chosenAlly.GainHealth(1);

		// Shadow energy is marked spent only once the chosen card has been summoned.
		GameModel.gameData.usedShadowEnergy = true;
		
		chosenAlly = null;
	}
}
