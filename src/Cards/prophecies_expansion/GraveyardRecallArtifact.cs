/*
 * Artifact whose ability, costing 3, moves one ally card from the graveyard back into the deck.
 * CanUseAbility allows use only when the graveyard holds a card of type Ally. OnUseAbility scans
 * from the last index down and moves only the first ally it meets, so the ally at the highest
 * index is returned.
 */
using UnityEngine;

public class GraveyardRecallArtifact : SpecificCard
{
   public GraveyardRecallArtifact()
   {}

   public override void Init()
   {
      parent.rarity = RarityEnum.Uncommon;
      parent.usableBy = UsableBy.Shadow;
      parent.cardType = CardTypeEnum.Item;
      parent.cardSubType = CardSubTypeEnum.Artifact;
      parent.castCost = 2;
   }

   public override bool CanCast()
   {
      return CanCastOnlyOneItem();
   }

   public override void OnCast()
   {
      GameModel.AddItem(parent);
   }

   public override int AbilityCost()
   {
      return 3;
   }

   public override bool CanUseAbility()
   {
      if (GameModel.GraveyardCount() == 0)
      {
         return false;
      }

      for (int i = 0; i < GameModel.GraveyardCount(); i++)
      {
         ShadowEraCard graveyardCard = GameModel.GetGraveyard(i);
         if (graveyardCard.cardType == CardTypeEnum.Ally)
         {
            return true;
         }
      }

      return false;
   }

   public override void OnUseAbility()
   {
      // Stops after the first match. A graveyard of [non-ally, ally A, ally B] sends B to the deck
      // and keeps two cards.
      for (int i = GameModel.GraveyardCount() - 1; i >= 0; i--)
      {
         ShadowEraCard graveyardCard = GameModel.GetGraveyard(i);
         if (graveyardCard.cardType == CardTypeEnum.Ally)
         {
            GameModel.RemoveGraveyard(graveyardCard);
            GameModel.AddDeck(graveyardCard);
            return;
         }
      }
   }
}
