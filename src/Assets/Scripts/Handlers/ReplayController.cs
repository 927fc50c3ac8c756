using UnityEngine;

// Plays back the moves another client recorded (GameManager.RecordMove): the opponent in a
// multiplayer match, and both sides for an observer. Moves wait in GameManager.mpHistory,
// joined by '#'; mpTurnIndex counts those already played here.
public class ReplayController : GameController
{
	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);
		if (pauseDelay > 0)
		{
			pauseDelay -= deltaTime;
			return;
		}
		if (game == null || game.blockedInput || GameManager.mpHistory == string.Empty) return;
		// Moves are made in the mover's sacrifice, action and target states (not while dealing).
		GameState.GameStateType state = GameModel.CurGameState();
		if (state != GameState.GameStateType.sacrifice && state != GameState.GameStateType.action && state != GameState.GameStateType.target) return;

		string[] moves = GameManager.mpHistory.Split('#');
		if (GameManager.mpTurnIndex >= moves.Length) return;

		string[] move = moves[GameManager.mpTurnIndex].Split(',');
		GameManager.mpTurnIndex++;
		GameManager.mpTimeSinceMove = 0;
		Play(move[1], FindCard(int.Parse(move[2]), move[3], int.Parse(move[4])), move[5] == "1");
	}

	// "owner" is 0 for the mover's own card; the mover is the side whose turn it is here.
	ShadowEraCard FindCard(int owner, string zone, int index)
	{
		int side = owner == 0 ? GameModel.CurSide() : 1 - GameModel.CurSide();
		switch (zone)
		{
			case "hero": return GameModel.GetHero(side);
			case "hand": return GameModel.GetHand(side, index);
			case "ally": return GameModel.GetAlly(side, index);
			case "item": return GameModel.GetItem(side, index);
			case "resource": return GameModel.GetResource(side, index);
			case "graveyard": return GameModel.GetGraveyard(side, index);
			case "deck": return GameModel.GetDeck(side, index);
		}
		return null;
	}

	void Play(string type, ShadowEraCard card, bool fromButton)
	{
		switch (type)
		{
			case "sacrifice":
				if (card == null) GameModel.GameStateActivate(GameState.GameStateType.action);
				else SacrificeCard(card);
				break;
			case "cast":
				if (card == null)
				{
					GameModel.gameData.cancelCast = false;
					GameModel.OnBeforeCardCast(GameModel.gameData.attacker, GameModel.gameData.isAbility);
					break;
				}
				GameModel.gameData.isAttacking = false;
				GameModel.gameData.isAbility = !GameModel.HandContains(card);
				GameModel.gameData.castedFromButton = fromButton;
				if (fromButton) CastPartTwo(card);
				else Cast(card);
				break;
			case "attack":
				StartAttack(card);
				break;
			case "target":
				if (card == null) GameModel.gameData.attacker.ClearTargets();
				else GameModel.SetTarget(card);
				break;
			case "endTurn":
				GameModel.GameStateActivate(GameState.GameStateType.discard);
				break;
		}
	}
}
