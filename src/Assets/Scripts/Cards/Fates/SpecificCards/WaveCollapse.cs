/*
 * Ability that sets an enemy ally to 1 health and 1 base attack. It then moves the last card of
 * the caster's own deck to the graveyard, or deals 1 empty-deck damage to the caster's hero when
 * the deck is empty.
 */
using UnityEngine;
using System.Collections.Generic;

public class WaveCollapse : SpecificCard
{	
	public WaveCollapse() {}

	public override void Init ()
	{
		parent.cardName = "Wave Collapse";
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		
		parent.cardType = CardTypeEnum.Ability;
		
		parent.castCost = 4;
	}
	
	public override bool CanCast ()
	{
		return GetTargets().Count > 0;
	}
	
	public override int NumberOfTargets ()
	{
		return 1;
	}
	
	public override List<ShadowEraCard> GetTargets ()
	{
		return GetTargets_EnemyAllies ();
	}
	
	public override void StartTargeting ()
	{
		MoveToCastPosition ();
		targets.Clear ();
		
		MoveCameraToEnemy ();
	}
	
	public override void OnCast ()
	{
		// Both gains are deltas to 1: an ally at 5 health gains -4, one at 3 attack gains -2, and
		// one already at 1 gains 0.
		targets[0].GainHealth (1 - targets[0].curHealth, GameModel.GetHero ());
		targets[0].GainBaseAttack (1 - targets[0].baseAttack);

		ShadowEraCard deck = null;
			
		if(GameModel.DeckCount() > 0)
		{
			deck = GameModel.GetDeck (GameModel.DeckCount () - 1);
				
			GameModel.RemoveDeck (deck);
			GameModel.AddGraveyard (deck);
		}
		else
		{
			GameModel.GetHero ().Damage (1, 0.0f, null, false, true, AttackTypeEnum.EmptyDeck);
		}
			
		if(deck != null)
			GameModel.OnDiscardFromDeck (GameModel.CurSide ());

		MoveCastCardToGraveyard ();
	}
}
