/*
 * Item that lowers by 1 each hit on a friendly ally with cast cost 2 or less. It also offers a
 * free ability that deals 99 damage to an enemy item. Casting is gated by CanCastOnlyOneItem and
 * adds the card to the item row. The ability targets only enemy items with card number 107 of the
 * Prophecies set.
 */
using System.Collections.Generic;
using UnityEngine;

public class DamageShieldArtifact : SpecificCard
{
   public DamageShieldArtifact()
   {}

   public override void Init()
   {
      parent.rarity = RarityEnum.Uncommon;
      parent.usableBy = UsableBy.Shadow;
      parent.cardType = CardTypeEnum.Item;
      parent.cardSubType = CardSubTypeEnum.Artifact;
      parent.castCost = 2;
   }

   public override void OnCast()
   {
      GameModel.AddItem(parent);
   }

   public override bool CanCast()
   {
      return CanCastOnlyOneItem();
   }

   /// <summary>
   /// Returns a flat 1 whatever the amount, type or source of the damage. For example, 2 damage to
   /// a friendly ally costing 2 becomes 1. An ally costing 3, or any enemy card, takes the full 2.
   /// </summary>
   public override int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
   {
      if (check.ownerSide != parent.ownerSide)
      {
         return 0;
      }

      if (check.cardType != CardTypeEnum.Ally)
      {
         return 0;
      }

      if (check.castCost > 2)
      {
         return 0;
      }

      return 1;
   }

   public override int AbilityCost()
   {
      return 0;
   }

   public override int NumberOfAbilityTargets()
   {
      return 1;
   }

   public override bool CanUseAbility()
   {
      return GetAbilityTargets().Count > 0;
   }

   public override List<ShadowEraCard> GetAbilityTargets()
   {
      List<ShadowEraCard> listToReturn = new List<ShadowEraCard>();

      for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
      {
         ShadowEraCard enemyItem = GameModel.GetEnemyItem(i);
         if (enemyItem.cardNumber == 107 && enemyItem.cardSet == CardSet.Prophecies)
         {
            listToReturn.Add(enemyItem);
         }
      }

      return listToReturn;
   }

   public override void OnUseAbility()
   {
      // 99 is a lethal amount, so the chosen item ends up in the graveyard.
      targets[0].Damage(99);
   }
}
