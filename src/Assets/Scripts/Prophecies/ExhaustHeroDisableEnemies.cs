/// <summary>
/// Uncommon rogue ability costing 4. It exhausts its caster's hero, disables every enemy ally with
/// a count of 1, draws one card for the owner and then moves itself to the graveyard.
/// </summary>
public class ExhaustHeroDisableEnemies : SpecificCard
{
    public ExhaustHeroDisableEnemies()
    {
    }

    public override void Init()
    {
        parent.rarity = RarityEnum.Uncommon;
        parent.usableBy = UsableBy.Rogue;
        parent.cardType = CardTypeEnum.Ability;
        parent.castCost = 4;
    }

    public override bool CanCast()
    {
        // Castable only while the hero is not exhausted, since casting exhausts it.
        return !GameModel.GetHero().isExhausted;
    }

    public override void OnCast()
    {
        GameModel.GetHero().SetExhausted(true);

        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
        {
            GameModel.GetEnemyAlly(i).Disable(1);
        }

        // The draw comes after the disables and before this card is moved to the graveyard.
        GameModel.Draw(parent.ownerSide);

        MoveCastCardToGraveyard();
    }
}
