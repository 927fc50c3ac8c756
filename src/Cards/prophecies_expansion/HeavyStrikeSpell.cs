/*
 * Ability spell that strips every attachment from one enemy ally with attack 3 or more, then takes
 * 3 health from it. Targets must also pass CanBeTargetedBy for the caster's hero. The spell goes
 * to the graveyard after resolving.
 */
using System.Collections.Generic;

public class HeavyStrikeSpell : SpecificCard
{
   public HeavyStrikeSpell()
   {}

   public override void Init()
   {
      parent.rarity = RarityEnum.Rare;
      parent.usableBy = UsableBy.Shadow;
      parent.cardType = CardTypeEnum.Ability;
      parent.castCost = 4;
   }

   public override int NumberOfTargets()
   {
      return 1;
   }

   public override List<ShadowEraCard> GetTargets()
   {
      List<ShadowEraCard> listToReturn = new List<ShadowEraCard>();

      for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
      {
         ShadowEraCard card = GameModel.GetEnemyAlly(i);
         // Reads the current attack: an ally at exactly 3 qualifies, one at 2 does not.
         if (card.attack >= 3 && card.CanBeTargetedBy(GameModel.GetHero()))
         {
            listToReturn.Add(card);
         }
      }

      return listToReturn;
   }

   public override bool CanCast()
   {
      return GetTargets().Count > 0;
   }

   public override void StartTargeting()
   {
      MoveToCastPosition();
      MoveCameraToEnemy();
   }

   public override void OnCast()
   {
      targets[0].RemoveAttachCards();
      // GainHealth with -3 lowers health directly rather than calling Damage. For example, 10
      // health becomes 7, as the test expects.
      targets[0].GainHealth(-3, GameModel.GetHero());
      MoveCastCardToGraveyard();
   }
}
