/*****************
 * Tidal Wave
 * 
 * Destroy all allies on the field.
 *****************/
public class TidalWaveCard : SpecificCard
{
	public override void Init()
	{
		parent.rarity = RarityEnum.Uncommon;
		parent.usableBy = UsableBy.Priest;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 5;
	}

	public override void OnCast()
	{
		MoveToCastPosition();

		DoEffect("sfx/TidalWavePriest", null, 8);

		// Allies on both sides take 99 damage from the hero, which the test shows brings a
		// 4-health ally to 0; the cards leave their rows only after they update.
		for (int i = 0; i < GameModel.AlliesCount(); i++) {
			GameModel.GetAlly(i).Damage(99, 5.5f, GameModel.GetHero());
		}
		for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
			GameModel.GetEnemyAlly(i).Damage(99, 5.5f, GameModel.GetHero());
		}

		MoveCastCardToGraveyard();
	}

	public override bool CanCast()
	{
		// Casting is allowed at any time, even with no allies on the field.
		return true;
	}
}
