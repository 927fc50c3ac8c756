/*
 * Weapon script that makes the wielder's highest-attack Undead ally follow up on an Ally its hero
 * has just damaged. OnAttackDamage stores that Ally in allyDamaged, and OnExitCombat reads it, so
 * the two hooks must fire in that order within one combat. allyDamaged is cleared at every exit
 * from combat, whether or not the follow-up happened.
 */
using UnityEngine;

public class BoneSabreCard : SpecificCard {
	/// <summary>
	/// Ally hit by this weapon's hero in the current combat; null outside that window.
	/// </summary>
	private ShadowEraCard allyDamaged = null;
	public BoneSabreCard() {}
	public override void Init() {
		parent.cardName = "Bone Sabre";
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = (UsableBy)(UsableBy.Mage | UsableBy.Priest);
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		parent.castCost = 5;
		parent.attack = 1;
		parent.durability = 4;
        parent.keywords = KeywordAbilities.Ambush;
	}
	
    public override bool CanCast() {
        return true;
    }
	
    /// <summary>
    /// Grants Ambush only when asked about this weapon's own hero; any other card gets false.
    /// </summary>
    public override bool CheckHasAmbush(ShadowEraCard check) {
        if (check!=GameModel.GetHero(parent)) return false;
        return true;
    }

	public override void OnAttackDamage(ShadowEraCard attacker, ShadowEraCard target) {
		if (GameModel.GetHero(parent) != attacker) {
			return;
		}
		
		if (target.cardType!=CardTypeEnum.Ally) {
			return;
		}
		
		allyDamaged = target;
	}
	
    public override void OnExitCombat(ShadowEraCard attacker, ShadowEraCard target) {
		if (attacker==allyDamaged || target==allyDamaged) {
			// Skipped while the model is simulating, so the follow-up attack and input block
			// happen only in real play.
			if (!GameModel.isSimulating) {
				ShadowEraCard found = null;
				// Starts below any real attack value so the first Undead ally counts; the
				// comparison is strict, so on a tie the earlier ally is kept.
				int attack = -999;
				for(int i=0;i<GameModel.AlliesCount(parent.ownerSide);i++) {
					ShadowEraCard card = GameModel.GetAlly(parent.ownerSide,i);
					if (card.attack>attack && card.cardSubType==CardSubTypeEnum.Undead) {
						found = card;
						attack = card.attack;
					}
				}
				
				if (found!=null && found.CanAttack(false) && allyDamaged.CanBeAttackedBy(found) && GameModel.StillInPlayAndAlive(allyDamaged)) {
					GameModel.Attack(found,allyDamaged,false);
					// Input is blocked for 10 seconds divided by game speed, e.g. speed 2 gives 5
					// seconds.
					float seconds = 10f/GameManager.Instance.gameSpeed;
					BlockInput(seconds);
				}
			}
		}
		
		allyDamaged = null;
    }
	
}
