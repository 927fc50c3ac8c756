/// <summary>
/// Card print variants; None is an alias with the same value as Normal (0).
/// </summary>
public enum CardFlag : int {
    Normal = 0,
    Foil = 1,
    Alt = 2,
    None = Normal,
}
