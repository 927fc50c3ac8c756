/*
 * Attachment that gives its carrier +1 health and reports steadfast for friendly allies. CanCast
 * refuses if no friendly ally can take an attachment. It also refuses if any friendly ally already
 * carries card 123 of the Prophecies set. CheckHasSteadfast answers true for any friendly ally,
 * not only the carrier.
 */
using System.Collections.Generic;
using UnityEngine;

public class SteadfastAttachment : SpecificCard
{
   public SteadfastAttachment()
   {}

   public override void Init()
   {
      parent.rarity = RarityEnum.Common;
      parent.usableBy = UsableBy.Neutral;
      parent.cardType = CardTypeEnum.Ability;
      parent.cardSubType = CardSubTypeEnum.Attachment;
      parent.castCost = 3;
   }

   public override int NumberOfTargets()
   {
      return 1;
   }

   public override bool CanCast()
   {
      if (GetTargets().Count == 0)
      {
         return false;
      }

      // Scans every attachment on every friendly ally, and one match anywhere blocks the cast.
      for (int i = 0; i < GameModel.AlliesCount(); i++)
      {
         ShadowEraCard ally = GameModel.GetAlly(i);
         for (int a = 0; a < ally.attachedCards.Count; a++)
         {
            ShadowEraCard card = ally.attachedCards[a];
            if (card.cardNumber == 123 && card.cardSet == CardSet.Prophecies)
            {
               return false;
            }
         }
      }

      return true;
   }

   public override List<ShadowEraCard> GetTargets()
   {
      return GetTargets_FriendlyAllies_ForAttachment();
   }

   public override void StartTargeting()
   {
      MoveToCastPosition();
      MoveCameraToPlayer();
   }

   public override void OnCast()
   {
      targets[0].AttachCard(parent);
   }

   public override int GetHealthValueChange(ShadowEraCard card)
   {
      if (card != parent.attachedTo)
      {
         return 0;
      }

      // The health bonus applies only to the carrier, and it shows once UpdateHealth runs, as the
      // tests call it.
      return 1;
   }

   public override bool CheckHasSteadfast(ShadowEraCard check)
   {
      if (check.ownerSide != parent.ownerSide)
      {
         return false;
      }

      if (check.cardType != CardTypeEnum.Ally)
      {
         return false;
      }

      return true;
   }
}
