public enum AttackTypeEnum : int {
    Sword = 0,
    Claw = 1,
    Bow = 2,
    Fangs = 3,
    Magic = 4,
    Electric = 5,
    Ice = 6,
    Fire = 7,
    Poison = 8,
    EmptyDeck = 9,
    HealthReduction = 10,
    None = 11,
}
