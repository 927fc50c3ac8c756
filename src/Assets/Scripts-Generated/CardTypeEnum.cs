/*
 * The global alias lets every file in the compilation write CardType; several members share
 * values.
 */
global using CardType = CardTypeEnum;
public enum CardTypeEnum : int {
    Hero = 0,
    Ally = 1,
    Ability = 2,
    Item = 3,
    Resource = 4,
    ShadowEnergy = Resource,
    Special = Hero,
    Konstant = Hero,
    HERO = Hero,
    None = -1,
}
