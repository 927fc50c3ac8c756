// Keywords an ally carries; GameModel tests them with &.
[System.Flags]
public enum KeywordAbilities : int {
    None = 0,
    Ambush = 1,
    Protector = 2,
    Defender = 4,
    Stealth = 8,
    CantBlock = 16,
}
