/*
 * Attachment that gives its ally +1 attack per card attached to it, and deals 1 damage back when
 * that ally dies. OnDamage remembers the last hit on the carrier that had a source and was at
 * least its current health. OnDestroyed damages that source, or the hero of the current side if no
 * such hit was seen. The attach and detach hooks refresh the carrier's attack.
 */
using System.Collections.Generic;

public class LethalRetaliationAttachment : SpecificCard
{
   /// <summary>
   /// Set once this attachment is destroyed, so the next UpdateAttack drops the bonus. Reset on
   /// cast.
   /// </summary>
   private bool dying;
   /// <summary>
   /// Last lethal hit with a known source on the carrier. Nothing clears it, so it stays until
   /// overwritten.
   /// </summary>
   private DamageInfo lastLethalDamage;

   public LethalRetaliationAttachment()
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

   public override List<ShadowEraCard> GetTargets()
   {
      return GetTargets_FriendlyAllies_ForAttachment();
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

   public override void OnCast()
   {
      dying = false;
      targets[0].AttachCard(parent);
      targets[0].UpdateAttack();
   }

   public override void OnDestroyed(ShadowEraCard card)
   {
      if (card == parent)
      {
         dying = true;
         if (parent.attachedTo != null)
         {
            parent.attachedTo.UpdateAttack();
         }
      }
      else if (card == parent.attachedTo)
      {
         if (lastLethalDamage != null)
         {
            // Retaliation is always 1 damage, with this card's hero as source, whatever the size
            // of the killing hit.
            lastLethalDamage.source.Damage(1, 0f, GameModel.GetHero(parent));
         }
         else
         {
            // Without a recorded hit, the current side's hero takes the damage instead.
            GameModel.GetHero(GameModel.CurSide()).Damage(1, delay: 0f, source: GameModel.GetHero(parent));
         }
      }
   }

   public override int GetAttackValueChange(ShadowEraCard card)
   {
      if (card != parent.attachedTo)
      {
         return 0;
      }
      if (dying)
      {
         return 0;
      }
      // The bonus equals the number of attachments on the carrier, this one included. One more
      // attachment makes it +2.
      return parent.attachedTo.AttachedCardsCount();
   }

   public override void OnCardAttached(ShadowEraCard attachedCard)
   {
      attachedCard.attachedTo.UpdateAttack();
   }

   public override void OnCardDetached(ShadowEraCard attachedTo, ShadowEraCard removed, bool dontKill)
   {
      attachedTo.UpdateAttack();
   }

   public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
   {
      if (damagedCard != parent.attachedTo)
      {
         return;
      }
      if (di.damage < damagedCard.curHealth)
      {
         return;
      }
      if (di.source == null)
      {
         return;
      }
      lastLethalDamage = di;
   }
}
