/*
 * Attachment that, once on a friendly ally, deals 2 extra damage to the enemy card that ally
 * fights. Casting needs a friendly ally able to take an attachment. OnCast attaches the card, and
 * OnExitCombat then checks every combat that ends.
 */
using System.Collections.Generic;
using UnityEngine;

public class CombatDamageAttachment : SpecificCard
{
   public CombatDamageAttachment()
   {}

   public override void Init()
   {
      parent.rarity = RarityEnum.Common;
      parent.usableBy = UsableBy.Shadow;
      parent.cardType = CardTypeEnum.Ability;
      parent.cardSubType = CardSubTypeEnum.Attachment;
      parent.castCost = 2;
   }

   public override int NumberOfTargets()
   {
      return 1;
   }

   public override void StartTargeting()
   {
      MoveToCastPosition();
      MoveCameraToPlayer();
   }

   public override List<ShadowEraCard> GetTargets()
   {
      return GetTargets_FriendlyAllies_ForAttachment();
   }

   public override bool CanCast()
   {
      return GetTargets().Count > 0;
   }

   public override void OnCast()
   {
      targets[0].AttachCard(parent);
   }

   /// <summary>
   /// Skips combats the carrier is not in and combats between cards of the same side. If the
   /// carrier attacked, the defender takes 2. Otherwise the carrier defended, and the attacker
   /// takes 2. In both cases the other card must not already be in the graveyard.
   /// </summary>
   public override void OnExitCombat(ShadowEraCard attacker, ShadowEraCard target)
   {
      if (attacker != parent.attachedTo && target != parent.attachedTo)
      {
         return;
      }

      if (attacker.ownerSide == target.ownerSide)
      {
         return;
      }

      if (attacker == parent.attachedTo && !GameModel.GraveyardContains(target))
      {
         target.Damage(2, 0f, parent.attachedTo, false, false);
      }
      else if (target == parent.attachedTo && !GameModel.GraveyardContains(attacker))
      {
         attacker.Damage(2, 0f, parent.attachedTo, false, false);
      }
   }
}
