public enum CardSet : int {
    Crystals = 0,
    Prophecies = 1,
    Fates = 2,
    Sleeves = 51,
    Playmat = 54,
}
