/*
 * Spell that sends up to three cards from the caster's hand back to their decks, reshuffles the
 * affected decks and draws the caster one card per card returned. GetTargets lists hand cards
 * other than this spell that are not yet chosen, so each pick shrinks the list. OnCast then works
 * through the chosen targets in order.
 */
using System.Collections.Generic;
using UnityEngine;

public class ReturnToDeckSpell : SpecificCard
{
   public ReturnToDeckSpell()
   {}

   public override void Init()
   {
      parent.rarity = RarityEnum.Rare;
      parent.usableBy = UsableBy.Neutral;
      parent.cardType = CardTypeEnum.Ability;
      parent.castCost = 1;
   }

   public override int NumberOfTargets()
   {
      return 3;
   }

   public override bool CanCast()
   {
      return GetTargets().Count > 0;
   }

   public override void StartTargeting()
   {
      MoveToCastPosition();
      MoveCameraToPlayer();
   }

   public override List<ShadowEraCard> GetTargets()
   {
      List<ShadowEraCard> listToReturn = new List<ShadowEraCard>();

      for (int i = 0; i < GameModel.HandCount(); i++)
      {
         ShadowEraCard card = GameModel.GetHand(i);
         // Skipping chosen cards keeps a card from being picked twice across the three selections.
         if (card != parent && !targets.Contains(card))
         {
            listToReturn.Add(card);
         }
      }

      return listToReturn;
   }

   public override void OnCast()
   {
      bool removedFromSideZero = false;
      bool removedFromSideOne = false;
      for (int i = 0; i < targets.Count; i++)
      {
         // The side flag is read from ownerSide before it is reset below. Side 0 sets one flag,
         // and any other value sets the other.
         if (targets[i].ownerSide == 0)
         {
            removedFromSideZero = true;
         }
         else
         {
            removedFromSideOne = true;
         }

         GameModel.RemoveHand(targets[i]);
         // Ownership is reset to originalOwner before AddDeck, so the card enters the deck with
         // its original owner's side.
         targets[i].ownerSide = targets[i].originalOwner;
         GameModel.AddDeck(targets[i]);
      }

      // The seed comes from game state, not a random source. For example, decks of 10 and 12 plus
      // heroes at 20 and 18 give 60. Both shuffles use this same seed.
      int seedNumber = GameModel.DeckCount() + GameModel.EnemyDeckCount() + GameModel.GetHero().curHealth + GameModel.GetEnemyHero().curHealth;
      if (removedFromSideZero)
      {
         GameModel.ShuffleDeck(0, seedNumber);
      }
      if (removedFromSideOne)
      {
         GameModel.ShuffleDeck(1, seedNumber);
      }

      // One draw per returned card, always for this spell's owner.
      for (int i = 0; i < targets.Count; i++)
      {
         GameModel.Draw(parent.ownerSide);
      }

      MoveCastCardToGraveyard();
   }
}
