using System;
using System.Collections.Generic;
using UnityEngine;

// The computer opponent. It plays its side with the same steps as the player's buttons
// (SACRIFICE/SKIP, CAST, ABILITY, ATTACK, TARGET, DONE, END TURN) and picks them by
// playing candidate lines on copies of the model (GameModel.CreateCopy) and scoring the outcome.
public class AIController : GameController
{
	private const float MOVE_DELAY = 1.0f;		// seconds between two moves, so the player can follow them
	private const int MAX_DEPTH = 3;			// actions looked ahead in a turn
	private const double THINK_TIME = 0.3;		// seconds of look-ahead per decision before it stops going deeper
	private const float OPINION_WEIGHT = 0.1f;	// a card's own AI_ActionScore of 100 ("must play") weighs like 2 damage to a hero

	private DateTime thinkStart;

	public AIController()
	{
		ResetTimeout();
	}

	public void ResetTimeout()
	{
		thinkStart = DateTime.Now;
	}

	public override void Update(float deltaTime)
	{
		base.Update(deltaTime);
		if (pauseDelay > 0)
		{
			pauseDelay -= deltaTime;
			if (pauseDelay > 0)
				return;
		}

		ResetTimeout();
		switch (GameModel.CurGameState())
		{
			case GameState.GameStateType.sacrifice:
				DoSacrifice();
				break;
			case GameState.GameStateType.action:
				int index = GetBestCard();
				if (index < 0)
				{
					EndTurn();
					break;
				}
				ShadowEraCard card = GameModel.gameData.highlightedCards[index];
				bool attack = IsAttack(index);
				Debug.Log("AI " + (attack ? "attacks with " : "plays ") + card.GetCardName());
				Begin(card, attack);
				break;
			case GameState.GameStateType.target:
				PickTarget();
				break;
			default:
				return;
		}
		Pause(MOVE_DELAY);
	}

	// Sacrifices the hand card whose loss leaves the best play this turn (the most expensive one on a tie),
	// or skips when the game's own hint says so: more than 5 resources, or fewer than 3 cards in hand.
	public void DoSacrifice()
	{
		ShadowEraCard choice = null;
		if (GameModel.ResourcesCount() <= 5 && GameModel.HandCount() >= 3)
		{
			float best = float.MinValue;
			for (int i = 0; i < GameModel.HandCount(); i++)
			{
				int index = i;
				float value = PlayOnCopy(delegate {
					SacrificeCard(GameModel.GetHand(index));
					return Search(1);
				});
				ShadowEraCard card = GameModel.GetHand(i);
				if (value > best || (value == best && (choice == null || GameModel.GetSummoningCost(card) > GameModel.GetSummoningCost(choice))))
				{
					best = value;
					choice = card;
				}
			}
		}
		Debug.Log("AI sacrifices " + (choice == null ? "nothing" : choice.GetCardName()));
		if (choice == null)
			GameModel.GameStateActivate(GameState.GameStateType.action);
		else
			SacrificeCard(choice);
	}

	// Index into GameModel.gameData.highlightedCards (as GetActionReadyCards orders them) of the move
	// that starts the best line of play this turn, or -1 when no line beats ending the turn now.
	public int GetBestCard()
	{
		GameModel.GetActionReadyCards();
		int count = GameModel.gameData.highlightedCards.Count;
		int best = -1;
		float bestValue = Evaluate();
		for (int i = 0; i < count; i++)
		{
			float value = TryAction(i, MAX_DEPTH - 1);
			if (value > bestValue)
			{
				best = i;
				bestValue = value;
			}
		}
		Debug.Log("AI best move: " + best + " of " + count + " (" + bestValue + ")");
		return best;
	}

	// Plays a card at once: casts it, uses its ability, or attacks with it, and picks its targets.
	public void UseCard(ShadowEraCard card)
	{
		Act(card, CanAttackNow(card));
	}

	// The attack target whose fight leaves the best score.
	public ShadowEraCard GetBestAttackTarget(ShadowEraCard card)
	{
		int from = Slot(card);
		ShadowEraCard best = null;
		float bestValue = float.MinValue;
		foreach (ShadowEraCard target in GameModel.GetAttackTargets(card, false))
		{
			int to = Slot(target);
			float value = PlayOnCopy(delegate {
				GameModel.Attack(AtSlot(from), AtSlot(to));
				Settle();
				return Evaluate();
			});
			if (value > bestValue)
			{
				best = target;
				bestValue = value;
			}
		}
		return best;
	}

	// The best score this turn can still reach from the current model, looking depth moves ahead.
	private float Search(int depth)
	{
		float best = Evaluate();
		GameState.GameStateType state = GameModel.CurGameState();
		bool over = state == GameState.GameStateType.victory || state == GameState.GameStateType.defeat || state == GameState.GameStateType.tie;
		if (depth == 0 || over || (DateTime.Now - thinkStart).TotalSeconds > THINK_TIME)
			return best;
		GameModel.GetActionReadyCards();
		int count = GameModel.gameData.highlightedCards.Count;
		for (int i = 0; i < count; i++)
			best = Mathf.Max(best, TryAction(i, depth));
		return best;
	}

	// Plays the index-th ready card on a copy of the model and returns the value of the best line starting with it;
	// float.MinValue when the card itself advises against it (negative AI_ActionScore) or the move does not go through.
	private float TryAction(int index, int depth)
	{
		return PlayOnCopy(delegate {
			ShadowEraCard card = GameModel.gameData.highlightedCards[index];
			bool attack = IsAttack(index);
			float opinion = attack ? 0 : card.AI_ActionScore();
			if (opinion < 0)
				return float.MinValue;
			Act(card, attack);
			Settle();
			if (GameModel.CurGameState() == GameState.GameStateType.target || GameModel.CurGameState() == GameState.GameStateType.discard)
				return float.MinValue;	// the move did not go through
			return Search(depth - 1) + opinion * OPINION_WEIGHT;
		});
	}

	// Runs a line of play on a copy of the model and returns its value; the model is restored afterwards.
	private float PlayOnCopy(Func<float> line)
	{
		GameModel.CreateCopy();
		try
		{
			return line();
		}
		catch (Exception e)
		{
			Debug.Log("AI: a simulated move failed: " + e.Message);
			return float.MinValue;
		}
		finally
		{
			GameModel.CleanupTesting();
		}
	}

	// Lets delayed damage land and the dying leave play.
	private static void Settle()
	{
		for (int i = 0; i < 10; i++)
			GameModel.Simulate(1f);
	}

	// The engine's score for the side to move, with a card in hand worth what it would be as a resource (2, not 1):
	// a card is only played when it gains more than that.
	private static float Evaluate()
	{
		return GameModel.GetRelativeScore() + GameModel.HandCount() - GameModel.EnemyHandCount();
	}

	// GetActionReadyCards lists a ready attacker before listing it again for its ability:
	// the first listing of a hero or ally that can attack is its attack.
	private static bool IsAttack(int index)
	{
		List<ShadowEraCard> ready = GameModel.gameData.highlightedCards;
		return ready.IndexOf(ready[index]) == index && CanAttackNow(ready[index]);
	}

	private static bool CanAttackNow(ShadowEraCard card)
	{
		return (GameModel.AlliesContains(card) || GameModel.GetHero() == card) && card.CanAttack() && GameModel.GetAttackTargets(card, false).Count > 0;
	}

	// Starts a move the way the player's buttons do: ATTACK, or CAST/ABILITY.
	private void Begin(ShadowEraCard card, bool attack)
	{
		if (attack)
		{
			if (GameModel.game != null)
				StartAttack(card);		// the target is picked on the next step
			else
				GameModel.Attack(card, GetBestAttackTarget(card));
			return;
		}
		GameModel.gameData.isAttacking = false;
		GameModel.gameData.castedFromButton = GameModel.HandContains(card);
		Cast(card);
	}

	private void Act(ShadowEraCard card, bool attack)
	{
		Begin(card, attack);
		while (GameModel.CurGameState() == GameState.GameStateType.target && GameModel.gameData.targetsNeeded > 0)
			PickTarget();
	}

	// TARGET the card's own pick (the best fight for an attack); DONE when a multi-target card has no more to take.
	private void PickTarget()
	{
		GameData data = GameModel.gameData;
		if (data.highlightedCards.Count > 0)
		{
			ShadowEraCard target = data.isAttacking ? GetBestAttackTarget(data.attacker) : data.attacker.AI_PickBestTarget();
			List<ShadowEraCard> options = data.highlightedCards;	// read after the look-ahead, which highlights anew
			GameModel.SetTarget(options.Contains(target) ? target : options[0]);
		}
		else if (data.targetsPicked > 0)
		{
			GameModel.SetTarget(null);
		}
		else
		{
			Debug.Log("AI: nothing to target for " + data.attacker.GetCardName());
			EndTurn();
		}
	}

	private void EndTurn()
	{
		GameModel.GameStateActivate(GameState.GameStateType.discard);
	}

	// Where a hero (99) or ally sits, to find the same card in a copy of the model.
	private static int Slot(ShadowEraCard card)
	{
		for (int side = 0; side < 2; side++)
		{
			if (GameModel.GetHero(side) == card)
				return side * 100 + 99;
			for (int i = 0; i < GameModel.AlliesCount(side); i++)
				if (GameModel.GetAlly(side, i) == card)
					return side * 100 + i;
		}
		return -1;
	}

	private static ShadowEraCard AtSlot(int slot)
	{
		return slot % 100 == 99 ? GameModel.GetHero(slot / 100) : GameModel.GetAlly(slot / 100, slot % 100);
	}
}
