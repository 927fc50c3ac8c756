/// <summary>
/// Card sets; several names are aliases sharing the Crystals or Prophecies values.
/// </summary>
public enum CardSet : int {
    Crystals = 0,
    Prophecies = 1,
    Fates = 2,
    Sleeves = 51,
    Playmat = 54,
    Core = Crystals,
    Base = Crystals,
    BaseSet = Crystals,
    Shadows = Crystals,
    Expansion = Prophecies,
}
