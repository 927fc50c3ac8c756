/*
 * Defines an Artifact item that changes the owner's allies while it is in play. It gives each of
 * the owner's living allies +2 attack and reports a max health of 1 for those that can be damaged
 * by the shard. Other cards get 999. OnCast sets a per-side flag in gameData and adds the card as
 * an item. OnCardReset and OnDestroyed clear the same flag, but only when the card affected is
 * this one.
 */
using UnityEngine;

public class ShardOfPowerCard:SpecificCard
{
	private bool dying = false;
	public ShardOfPowerCard()
	{
		
	}
	public override void Init ()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Artifact;
		parent.castCost = 3;
	}
	public override int GetMaxHealth (ShadowEraCard card)
	{
		// Each check that fails returns 999. Only the owner's allies that pass CanBeDamagedByShard
		// get 1.
		if(card.ownerSide != parent.ownerSide)return 999;
		if(card.cardType != CardTypeEnum.Ally)return 999;
		if(!card.cardScript.CanBeDamagedByShard())return 999;
		return 1;
	}
	public override bool CanCast ()
	{
		return CanCastOnlyOneItem();
	}
	public override int GetAttackValueChange (ShadowEraCard card)
	{
		if(card.cardType != CardTypeEnum.Ally)return 0;
		if(card.ownerSide != parent.ownerSide)return 0;
		// An ally already at 0 health gets no attack bonus.
		if(card.curHealth == 0)return 0;
		if(dying)return 0;
		return 2;
	}
	public override void OnCast ()
	{
		// Side 0 uses the flag for player 0, and any other side value uses the flag for player 1.
		if(parent.ownerSide == 0)
		{
			GameModel.gameData.shardOfPowerForPlayer0 = true;
		}
		else{
			GameModel.gameData.shardOfPowerForPlayer1 = true;
		}
		GameModel.AddItem(parent);
	}
	public override void OnCardReset (ShadowEraCard card)
	{
		// Every card reset triggers this hook, so the guard keeps other cards from clearing this
		// card's flag.
		if(card != parent)return;
		if(parent.ownerSide == 0)
		{
			GameModel.gameData.shardOfPowerForPlayer0 = false;
		}
		else{
			GameModel.gameData.shardOfPowerForPlayer1 = false;
		}
	}
	public override void OnDestroyed (ShadowEraCard card)
	{
		if(card != parent)return;
		if(parent.ownerSide == 0)
		{
			GameModel.gameData.shardOfPowerForPlayer0 = false;
		}
		else{
			GameModel.gameData.shardOfPowerForPlayer1 = false;
		}
	}
	public override float AI_ActionScore ()
	{
		return 30;
	}
}
