/*
 * Base controller for play input, sitting between the UI and GameModel/Gameplay, with virtual
 * Pause, Update, OnGUI and CancelTargeting for subclasses to override. It keeps a queued click and
 * a previous click in static fields shared by all instances, and the constructor clears both.
 * After casting, Cast moves the previous click into the queue.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameController
{
	public bool drawingTargetingLines;
	protected Gameplay game;
	protected float pauseDelay;
	public List<ShadowEraCard> targetList = new List<ShadowEraCard>();

	public static ShadowEraCard queuedClickedCard = null;
	public static ShadowEraCard prevClickedCard;

	public GameController()
	{
		queuedClickedCard = null;
		prevClickedCard = null;
	}

	public virtual void Pause(float delay)
	{
		// Keeps the longest requested pause, so a shorter request never shortens one already
		// pending.
		if (pauseDelay < delay) pauseDelay = delay;
	}

	public virtual void Update(float deltaTime)
	{
		// game stays null until the first Update, so StartAttack must not run before it.
		if (game == null) game = Gameplay.Instance;
	}

	public virtual void OnGUI()
	{

	}

	public void SacrificeCard(ShadowEraCard obj)
	{
		if (!GameModel.HandContains(obj)) return;
		GameModel.AddResource(obj);
		GameModel.OnSacrifice(obj);
		GameModel.GameStateActivate(GameState.GameStateType.action);
	}

	public void StartAttack(ShadowEraCard card)
	{
		game.StartAttack(card);
	}

	public bool CastPartTwo(ShadowEraCard card)
	{
		return Cast(card);
	}

	public bool Cast(ShadowEraCard card)
	{
		GameModel.gameData.isAttacking = false;
		// Captured before GameModel.Cast so the branches below can tell whether a click was queued
		// before the cast.
		bool clickedCardWasSaved = queuedClickedCard != null;
		GameModel.Cast(card, clickedCardWasSaved);
		if (!clickedCardWasSaved)
		{
			if (queuedClickedCard != null)
			{
				Debug.Log("There is something queued up (wasn't before)!");
			}
		}
		else
		{
			if (prevClickedCard != null)
			{
				queuedClickedCard = prevClickedCard;
				prevClickedCard = null;
				if (queuedClickedCard != null)
				{
					Debug.Log("There is something queued up (was before)!");
				}
			}
			else
			{
				queuedClickedCard = null;
				Debug.Log("There is now nothing queued up (was before)!");
			}
		}
		// Returns false whatever the cast did.
		return false;
	}

	public void UseAbility(ShadowEraCard card)
	{
	}

	public void FinishedTargeting()
	{
	}

	public virtual void CancelTargeting()
	{
	}
}
