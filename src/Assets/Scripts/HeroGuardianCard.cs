/// <summary>
/// Epic Shadow ally that has steadfast and guards its hero. After a combat in which its hero was
/// the target and survived, it attacks the attacker back, provided the attacker is still out of the
/// graveyard and the guardian is unfrozen, unwebbed, has attack above 0 and can attack that card.
/// Input is then blocked while the counterattack plays out.
/// </summary>
public class HeroGuardianCard : SpecificCard
{

	public override void Init()
	{
		parent.rarity    = RarityEnum.Epic;
		parent.usableBy  = UsableBy.Shadow;
		parent.cardType  = CardTypeEnum.Ally;
		parent.castCost  = 6;
		parent.attack    = 4;
		parent.maxHealth = 7;
	}

	public override bool CheckHasSteadfast(ShadowEraCard check)
	{
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) {
			return false;
		}
		if (check != parent) {return false;}
		return true;
	}

	public override void OnExitCombat(ShadowEraCard attacker, ShadowEraCard target)
	{
		if (GameModel.CheckCanUsePassiveAbilities(parent) == false) {return;}
		// Each condition skips the counterattack when it fails: for example, an attacker that died
		// in the exchange or a guardian with 0 attack.
		if ((target == GameModel.GetHero(parent))
			&& (target.curHealth > 0)
			&& (GameModel.GraveyardContains(attacker) == false)
			&& (parent.frozenCountdown == 0)
			&& (parent.webbedCountdown == 0)
			&& (parent.attack > 0)
			&& (parent.CanAttack())
			&& (attacker.CanBeAttackedBy(parent))
			)
		{
			GameModel.Attack(parent, attacker);
			// The block lasts 10 divided by gameSpeed, or 6 divided by gameSpeed against a hero
			// with no weapon; at gameSpeed 2 that is 5 or 3.
			float time		= 10.0f/GameManager.Instance.gameSpeed;
			if ((attacker.cardType == CardTypeEnum.Hero)
				&& GameModel.GetWeapon(attacker) == null) {
				time		= 6.0f/GameManager.Instance.gameSpeed;
			}
			BlockInput(time);
		}
	}

	public override bool CanCast()
	{
		return CanCastOnlyOneAlly();
	}
}
