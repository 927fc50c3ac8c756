/*
 * Neutral spell that destroys one Support item on either side. GetTargets collects Support-subtype
 * items, and CanCast needs that list to be non-empty. OnCast deals 99 damage to the chosen item,
 * with the caster's hero as source, and then moves the spell to the graveyard.
 */
using System.Collections.Generic;
using UnityEngine;

public class DestroySupportSpell : SpecificCard
{
   public DestroySupportSpell()
   {}

   public override void Init()
   {
      parent.rarity = RarityEnum.Common;
      parent.usableBy = UsableBy.Neutral;
      parent.cardType = CardTypeEnum.Ability;
      parent.castCost = 3;
   }

   public override bool CanCast()
   {
      return GetTargets().Count > 0;
   }

   public override List<ShadowEraCard> GetTargets()
   {
      List<ShadowEraCard> listToReturn = new List<ShadowEraCard>();

      // Own items come first in the list and enemy items after. Other subtypes, such as Artifact,
      // are skipped.
      for (int i = 0; i < GameModel.ItemsCount(); i++)
      {
         ShadowEraCard card = GameModel.GetItem(i);
         if (card.cardSubType == CardSubTypeEnum.Support)
         {
            listToReturn.Add(card);
         }
      }

      for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
      {
         ShadowEraCard card = GameModel.GetEnemyItem(i);
         if (card.cardSubType == CardSubTypeEnum.Support)
         {
            listToReturn.Add(card);
         }
      }

      return listToReturn;
   }

   public override int NumberOfTargets()
   {
      return 1;
   }

   public override void StartTargeting()
   {
      // The camera shows the whole board because a target may sit on either side.
      CameraControl.MoveCamera(CameraControl.CameraPosition.All);
      MoveToCastPosition();
   }

   public override void OnCast()
   {
      targets[0].Damage(99, 0f, GameModel.GetHero());
      MoveCastCardToGraveyard();
   }
}
