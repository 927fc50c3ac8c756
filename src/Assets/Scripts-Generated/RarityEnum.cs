/// <summary>
/// Card rarity levels stored as ints, from Common at 0 up to Hero at 5.
/// </summary>
public enum RarityEnum : int {
    Common = 0,
    Uncommon = 1,
    Rare = 2,
    Epic = 3,
    Legendary = 4,
    Hero = 5,
}
