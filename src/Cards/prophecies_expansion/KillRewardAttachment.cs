/*
 * Attachment that gives its ally +1 attack and rewards each enemy ally that ally kills with a draw
 * and +1 base attack. OnDamage records an enemy ally when a hit from the carrier is at least its
 * current health. OnDestroyed pays out only for recorded cards and removes each one, so a kill
 * pays once. This record is shared by the two hooks and emptied at turn start and turn end.
 */
using System.Collections.Generic;

public class KillRewardAttachment : SpecificCard
{
   // List of allies killed by the attached ally
   // Will be cleared on each turn
   private List<ShadowEraCard> alliesKilledByThisAlly = new List<ShadowEraCard>();

   public KillRewardAttachment()
   {}

   public override void Init()
   {
      parent.rarity = RarityEnum.Rare;
      parent.usableBy = UsableBy.Shadow;
      parent.cardType = CardTypeEnum.Ability;
      parent.cardSubType = CardSubTypeEnum.Attachment;
      parent.castCost = 3;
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
      targets[0].UpdateAttack();
   }

   /// <summary>
   /// Only the carrier gets the bonus. OnCast calls UpdateAttack so it shows at once.
   /// </summary>
   public override int GetAttackValueChange(ShadowEraCard card)
   {
      if (card != parent.attachedTo)
      {
         return 0;
      }
      return 1;
   }

   public override void OnDamage(ShadowEraCard damagedCard, DamageInfo di)
   {
      if (damagedCard.ownerSide == parent.attachedTo.ownerSide)
      {
         return;
      }

      if (damagedCard.cardType != CardTypeEnum.Ally)
      {
         return;
      }

      // A hit below current health is not lethal and is ignored. For example, 3 damage against 3
      // health is recorded, but against 4 it is not.
      if (di.damage < damagedCard.curHealth)
      {
         return;
      }

      if (di.source == null)
      {
         return;
      }

      // Only hits whose source is the carrier itself are recorded.
      if (di.source == parent.attachedTo)
      {
         alliesKilledByThisAlly.Add(damagedCard);
      }
   }

   public override void OnDestroyed(ShadowEraCard card)
   {
      if (card.ownerSide == parent.attachedTo.ownerSide)
      {
         return;
      }

      if (card.cardType != CardTypeEnum.Ally)
      {
         return;
      }

      if (alliesKilledByThisAlly.Contains(card))
      {
         // The draw goes to this card's owner. The lasting +1 goes to base attack, apart from the
         // +1 that GetAttackValueChange gives.
         GameModel.Draw(parent.ownerSide);
         parent.attachedTo.GainBaseAttack(1);
         alliesKilledByThisAlly.Remove(card);
      }
   }

   public override void OnTurnStart()
   {
      alliesKilledByThisAlly.Clear();
   }

   public override void OnTurnEnd()
   {
      alliesKilledByThisAlly.Clear();
   }
}
