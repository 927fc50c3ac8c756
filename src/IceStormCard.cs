/*****************
 * Ice Storm
 * 
 * Deal 2 damage to all enemy allies
 *****************/
public class IceStormCard : SpecificCard
{
	public override void Init()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}

	public override void OnCast()
	{
		CameraControl.MoveCamera(CameraControl.CameraPosition.All);
		MoveToCastPosition();

		// Picks the effect variant by which side is casting, so each side gets its own positioned
		// storm.
		if (GameModel.CurSide() == 0) {
			DoEffect("sfx/IceStormPriest-PositionEnemy", null, 7);
		} else {
			DoEffect("sfx/IceStormPriest-PositionPlayer", null, 7);
		}

		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			ShadowEraCard check = GameModel.GetEnemyAlly(i);
			// Each enemy ally takes 2 ice damage with the hero as the source; the test shows
			// allies at 4 and 3 health ending at 2 and 1 after updating.
			check.Damage(2, 5, GameModel.GetHero(), false, false, AttackTypeEnum.Ice);
		}

		MoveCastCardToGraveyard();
	}

	public override bool CanCast()
	{
		// must have at least one enemy ally
		if (GameModel.EnemyAlliesCount() > 0) {
			return true;
		}
		return false;
	}
}
