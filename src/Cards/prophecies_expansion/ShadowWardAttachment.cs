/*
 * Attachment that guards a friendly ally. Each time something targets the carrier, the targeter's
 * hero loses 2 shadow energy. Non-combat damage to the carrier is cancelled whenever
 * gameData.usedShadowEnergy is set. Casting needs a friendly ally able to take an attachment.
 */
using System.Collections.Generic;

public class ShadowWardAttachment : SpecificCard
{
   public ShadowWardAttachment()
   {}

   public override void Init()
   {
      parent.rarity = RarityEnum.Uncommon;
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

   public override bool CanCast()
   {
      return GetTargets().Count > 0;
   }

   public override List<ShadowEraCard> GetTargets()
   {
      return GetTargets_FriendlyAllies_ForAttachment();
   }

   public override void OnCast()
   {
      targets[0].AttachCard(parent);
   }

   public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
   {
      if (check != parent.attachedTo)
      {
         return 0;
      }

      if (!GameModel.gameData.usedShadowEnergy)
      {
         return 0;
      }

      if (isCombatDamage)
      {
         return 0;
      }

      // Returning the full amount cancels the hit, so 4 becomes 0. Combat damage, and any damage
      // while the flag is clear, pass unchanged.
      return damage;
   }

   public override void OnTargeted(ShadowEraCard targeter, ShadowEraCard target)
   {
      if (target != parent.attachedTo)
      {
         return;
      }

      ShadowEraCard hero = GameModel.GetHero(targeter);
      if (hero != null)
      {
         // Energy drops by exactly 2 per targeting, e.g. 10 to 8, taken from the hero found for
         // the targeter. If no hero is found, nothing happens.
         hero.SetShadowEnergy(hero.shadowEnergy - 2);
      }
   }
}
