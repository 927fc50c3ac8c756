/*
 * Defines a Hunter bow weapon that, for 2 shadow energy, turns itself into a 3/5 ally. AbilityCost
 * and CanUseAbility both test cardSubType, and OnUseAbility sets it to None. So once the card has
 * transformed, the ability reports cost 0 and can't be used again.
 */
using UnityEngine;

public class TransformIntoAllyWeapon : SpecificCard {
	public TransformIntoAllyWeapon() {}
	public override void Init() {
		parent.rarity = RarityEnum.Rare;
		parent.usableBy = UsableBy.Hunter;	
		parent.cardType = CardTypeEnum.Item;
		parent.cardSubType = CardSubTypeEnum.Weapon;
		
		parent.castCost = 4;
		parent.attack = 1;
		parent.durability = 4;
		parent.attackType = AttackTypeEnum.Bow;
		parent.usesShadowEnergy = true;
	}

	public override float AI_ActionScore() {
		return AI_ActionScoreHeroItem();
	}

	public override int AbilityCost() {
		if (parent.cardSubType == CardSubTypeEnum.Weapon)
			return 2;
		
		return 0;
	}

	public override bool CanUseAbility() {
		if (parent.cardSubType == CardSubTypeEnum.Weapon)
			return true;

		return false;
	}

    /// <summary>
    /// The card leaves the item zone and loses its attachments before it becomes an ally. Clearing
    /// attackBonusEndTurn means no weapon bonus carries into the 3 attack.
    /// </summary>
    public override void OnUseAbility() {
		// Turn Into Minion
		parent.cardType = CardTypeEnum.Ally;
		parent.cardSubType = CardSubTypeEnum.None;
		parent.attackType = AttackTypeEnum.Claw;
		GameModel.RemoveItem(parent);
		parent.RemoveAttachCards();
		parent.baseAttack = 3;
		parent.attack = 3;
		parent.attackBonusEndTurn = 0;
		parent.maxHealth = 5;
		parent.baseHealth = 5;
		parent.curHealth = 5;
		parent.UpdateHealth();
		
		// The visual swap runs only when a scene object exists: the front texture is replaced, any
		// foil is hidden and cardFlag is reset.
		if (parent.gameObject != null) {
			Texture t = (Texture)GameManager.cardAssetBundle.Load("se187b");
			Transform cf = parent.gameObject.transform.Find("Card Front");
			cf.renderer.material.mainTexture = t;
			Transform f = parent.gameObject.transform.Find("Foil");
			if (f)
				f.gameObject.SetActive(false);
			parent.cardFlag = CardFlag.Normal;
		}

		// The card is exhausted and marked summoned before AddAlly, so it joins the allies already
		// exhausted.
		parent.SetExhausted(true);
		parent.summonedAlready = true;
		
		GameModel.AddAlly(parent);
		
		parent.UpdateAttack();

    }
	
}
