/*
 * Each test rebuilds a match with the shared setup, drives the static GameModel through calls such
 * as EndTurn, Draw, Cast and Attack, then reads the outcome back from the same model. Because the
 * model and engine loop are static, every test's state is shared, and the xUnit collection keeps
 * these tests from running in parallel with one another.
 */
using System.Linq;
using Xunit;

// The rules a match rests on that no SharpUnit test covers: turn order, drawing from an empty
// deck, a hero at 0 health ending the match, counting summons, and card rules that ran wrong.
[Collection("engine")]
public class MatchRulesTest
{
	/// <summary>
	/// Every test calls this first: resetting the loop and replacing the model drops any state left
	/// by an earlier test, then side 0 takes the turn.
	/// </summary>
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
		// No deck cards are added, so the draw below finds the deck empty.
		NewMatch();
		ShadowEraCard hero = GameModel.GetHero(0);
		GameModel.Draw(0);
		// Advancing the loop lets the pending damage apply before health is read.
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
		// Side 0's loss gives defeat and side 1's gives victory, so the result is judged from side
		// 0.
		GameModel.GetHero(side).Damage(99);
		GameModel.Update(5f);
		Assert.Equal(result, GameModel.CurGameState());
	}

	[Fact]
	public void AnAllySummonedOnceCountsOnce()
	{
		NewMatch();
		GameModel.AddAlly(new ShadowEraCard(21, 0));
		Assert.Equal(1, GameModel.gameData.alliesSummonedThisTurn);
	}

	[Fact]
	public void StandFirmIsDestroyedAtTheStartOfItsOwnersNextTurn()
	{
		NewMatch();
		ShadowEraCard standFirm = new ShadowEraCard(126, CardSet.Prophecies, 0);
		GameModel.AddHand(standFirm);
		GameModel.Cast(standFirm);
		// Two turn ends pass play to side 1 and back to side 0, the owner.
		GameModel.EndTurn();
		GameModel.EndTurn();
		GameModel.Update(1f);
		Assert.True(GameModel.GraveyardContains(standFirm));
	}

	[Fact]
	public void RiderOfEllosArmorTakesOnePointOffAnAllysAttack()
	{
		NewMatch();
		ShadowEraCard rider = new ShadowEraCard(8, CardSet.Prophecies, 0);
		GameModel.AddAlly(rider);
		ShadowEraCard attacker = new ShadowEraCard(21, 1);
		GameModel.AddAlly(attacker);
		GameModel.Attack(attacker, rider);
		// With an attack of 3, the rider loses 3 - 1 = 2 health.
		Assert.Equal(rider.maxHealth - (attacker.attack - 1), rider.curHealth);
	}

	[Fact]
	public void MimicsLookIntoTheEnemysGraveyardLeavesItsCardsTheirs()
	{
		NewMatch();
		ShadowEraCard tidalWave = new ShadowEraCard(93, 1);
		GameModel.AddGraveyard(tidalWave);
		new ShadowEraCard(127, CardSet.Fates, 0).GetTargets();
		Assert.Equal(1, tidalWave.ownerSide);
	}

	[Fact]
	public void PithingSpearStrikesBackAtAnAttackingAllyWithItsBonus()
	{
		NewMatch();
		GameModel.AddAlly(new ShadowEraCard(54, 0));   // Carniboar, a shadow ally beside the hero
		ShadowEraCard spear = new ShadowEraCard(189, CardSet.Fates, 0);
		GameModel.AddHand(spear);
		GameModel.Cast(spear);
		ShadowEraCard attacker = new ShadowEraCard(21, 1);
		GameModel.AddAlly(attacker);
		// The attacker belongs to side 1, so its turn must be current.
		GameModel.SetCurSide(1);
		GameModel.Attack(attacker, GameModel.GetHero(0));
		Assert.Equal(attacker.maxHealth - (spear.attack + 1), attacker.curHealth);
	}

	[Fact]
	public void AnEnemyHandOfEightCardsHasAPlaceForEachCard()
	{
		NewMatch();
		for (int i = 0; i < 8; i++)
			GameModel.AddHand(new ShadowEraCard(21, 1));
		// Eight distinct x positions mean no two card places share a column.
		Assert.Equal(8, Enumerable.Range(0, 8).Select(i => Playmat.HandLocation(1, i).x).Distinct().Count());
	}
}
