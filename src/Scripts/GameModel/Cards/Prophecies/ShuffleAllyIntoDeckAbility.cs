/*
 * Lets the caster pick one ally on either side that lacks Steadfast, put it into its original
 * owner's deck and shuffle that deck. GetTargets builds the candidate list and CanCast needs at
 * least one candidate. OnCast works only on targets[0], so targeting must fill that slot before
 * the card is cast.
 */
using UnityEngine;
using System.Collections.Generic;

public class ShuffleAllyIntoDeckAbility : SpecificCard
{
    // Card Number: 64
    /* Usable By: Priest
       Card Type: Ability
       Casting Cost: 4
       Abilities: Target an allied or enemy ally without Steadfast and shuffle it into its owner's deck.
       Rarity: Uncommon
       Card Set: Prophecies
     */
    public ShuffleAllyIntoDeckAbility()
    {
		
    }
    
    public override void Init()
	{
		this.parent.rarity = RarityEnum.Uncommon;
		this.parent.usableBy = UsableBy.Priest;
		this.parent.cardType = CardTypeEnum.Ability;
		this.parent.castCost = 4;
	}
	
	public override bool CanCast(){
		return this.GetTargets().Count > 0;
	}
	
	public override int NumberOfTargets(){
		return 1;
	}
	
	/// <summary>
	/// Candidates can sit on both sides, so the camera shows the whole board rather than one
	/// player.
	/// </summary>
	public override void StartTargeting(){
		this.MoveToCastPosition();
		this.MoveCameraToAll();
	}
	
	/// <summary>
	/// Allied allies are scanned before enemy allies, so friendly candidates come first in the
	/// list. Each candidate must lack Steadfast and be targetable by the current side's hero.
	/// </summary>
	public override List<ShadowEraCard> GetTargets(){
		List<ShadowEraCard> result = new List<ShadowEraCard>();
		for (int i = 0; i < GameModel.AlliesCount(); i++){
			ShadowEraCard card = GameModel.GetAlly(i);
			if (!GameModel.CheckHasSteadfast(card)
					&& card.CanBeTargetedBy( GameModel.GetHero() )
					){
				result.Add( card );
			}
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++){
			ShadowEraCard card = GameModel.GetEnemyAlly(i);
			if (!GameModel.CheckHasSteadfast(card)
					&& card.CanBeTargetedBy( GameModel.GetHero() )
					){
				result.Add( card );
			}
		}
		return result;
	}
	
	public override void OnCast(){
		this.targets[0].ResetCard();
		GameModel.RemoveAlly(this.targets[0]);
		// The owner is set back to originalOwner so the card goes to the deck of the player who
		// owns it, not the one who controls it.
		this.targets[0].ownerSide = this.targets[0].originalOwner;
		GameModel.AddDeck( this.targets[0] );
		int curSide = GameModel.CurSide();
		// Switching the current side to the owner's side makes ShuffleDeck act on that deck. The
		// saved side is restored right after.
		GameModel.SetCurSide( this.targets[0].ownerSide );
		// The sum of both deck sizes and both heroes' current health, e.g. decks of 20 and 18 with
		// heroes at 25 and 30 give 93.
		int shuffleCount = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
		GameModel.ShuffleDeck( shuffleCount );
		GameModel.SetCurSide(curSide);
		
		this.MoveCastCardToGraveyard();
	}
    
}
