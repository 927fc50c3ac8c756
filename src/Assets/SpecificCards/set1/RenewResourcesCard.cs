/*
 * Defines an Ability card that renews resources and then returns the game to the action state. It
 * can always be cast. The AI plays it only when enough resources are spent and a hand card becomes
 * affordable again.
 */
using UnityEngine;

public class RenewResourcesCard:SpecificCard
{
	public RenewResourcesCard()
	{
		
	}
	public override void Init ()
	{
		parent.rarity = RarityEnum.Common;
		parent.usableBy = UsableBy.Elemental;
		parent.cardType = CardTypeEnum.Ability;
		parent.castCost = 3;
	}
	public override bool CanCast ()
	{
		return true;
	}
	public override void OnCast ()
	{
		GameModel.RenewResources(999);
		// The cast card goes to the graveyard before the action state is activated, so it has left
		// play by then.
		MoveCastCardToGraveyard();
		GameModel.GameStateActivate(GameState.GameStateType.action);
	}
	public override float AI_ActionScore ()
	{
		int resourceCount = GameModel.ResourcesCount();
		// The card scores -100 unless more than 3 resources are spent. With 7 resources and 2 mana
		// available, 5 are spent, so the check passes.
		if(resourceCount - GameModel.availableMana <= 3)return -100;
		for(int index = 0; index < GameModel.HandCount(); index++)
		{
			int cost = GameModel.GetHand(index).castCost;
			// A hand card counts when it costs less than the total resources but more than the
			// mana left. In the example above, a cost of 5 passes, since 5 < 7 and 5 > 2.
			if(cost < resourceCount && cost > GameModel.availableMana)
				return 100;
		}
		return -100;
	}
}
