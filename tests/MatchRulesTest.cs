using Xunit;

// The rules a match rests on that no SharpUnit test covers: turn order, drawing from an empty
// deck, and a hero at 0 health ending the match.
[Collection("engine")]
public class MatchRulesTest
{
	static void NewMatch()
	{
		UnityEngine.EngineLoop.Reset();
		GameModel.model = new GameModel();
		GameModel.SetHero(new ShadowEraCard(1, 0));
		GameModel.SetHero(new ShadowEraCard(1, 1));
		GameModel.SetCurSide(0);
	}

	[Fact]
	public void EndingTheTurnHandsItToTheOtherSide()
	{
		NewMatch();
		GameModel.EndTurn();
		Assert.Equal(1, GameModel.CurSide());
		GameModel.EndTurn();
		Assert.Equal(0, GameModel.CurSide());
	}

	[Fact]
	public void DrawingFromAnEmptyDeckDamagesTheHero()
	{
		NewMatch();
		ShadowEraCard hero = GameModel.GetHero(0);
		GameModel.Draw(0);
		GameModel.Update(1f);
		Assert.Equal(hero.maxHealth - 1, hero.curHealth);
		Assert.Equal(0, GameModel.HandCount(0));
	}

	[Theory]
	[InlineData(0, GameState.GameStateType.defeat)]
	[InlineData(1, GameState.GameStateType.victory)]
	public void AHeroAtZeroHealthEndsTheMatch(int side, GameState.GameStateType result)
	{
		NewMatch();
		GameModel.GetHero(side).Damage(99);
		GameModel.Update(5f);
		Assert.Equal(result, GameModel.CurGameState());
	}
}
