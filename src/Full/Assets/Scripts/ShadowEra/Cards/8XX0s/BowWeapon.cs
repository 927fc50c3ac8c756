/*
 * Hunter bow weapon card. Init stamps its fixed stats onto the parent card, and OnCast puts the
 * card into play as an item, then may grant a one-time bonus.
 */
#pragma warning disable 168
#pragma warning disable 219
public class BowWeapon : SpecificCard
{

    public BowWeapon() {
    }

    //--------------------------------
    // Init
    //--------------------------------
    public override void Init() 
    {
        parent.rarity=RarityEnum.Uncommon;
        parent.usableBy=UsableBy.Hunter;
        parent.cardType=CardTypeEnum.Item;
        parent.cardSubType=CardSubTypeEnum.Weapon;
        parent.attackType=AttackTypeEnum.Bow;
        parent.castCost=3;
        parent.attack=1;
        parent.durability=2;
    }

    //--------------------------------
    // OnCast
    //--------------------------------
    public override void OnCast()
    {
        GameModel.AddItem(parent);
        
        // With summonedAlready set the bonus is skipped, so recasting cannot stack it.
        if ( parent.summonedAlready ) {
            return;
        }
        // Ties qualify: at 3 enemy resources against 3 own, attack goes from 1 to 2 and durability
        // from 2 to 3.
        if ( GameModel.EnemyResourcesCount()>=GameModel.ResourcesCount() ) {
            parent.GainBaseAttack(1);
            parent.durability++;
            parent.UpdateDurability();
        }
    }
}
