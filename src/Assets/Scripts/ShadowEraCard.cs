/*
 * Each ShadowEraCard is one game card. It decodes a packed integer that carries set, foil/alt
 * flags and card number, loads the matching SpecificCard script and art, and holds the card's live
 * stats and statuses. During gameplay those stats sit in an EncryptedData store; elsewhere they
 * sit in plain fields. Damage either applies a hit at once through _DoDamage or queues it, and the
 * per-frame Update drains the queue, runs the death countdown and shows floating numbers.
 * UpdateAttack and UpdateHealth rebuild stats from every card GameModel reports. The Can* checks
 * ask the card's own script last, after vetoes from heroes, attachments, allies and items. Static
 * helpers decode packed numbers, cache class and type data for deck building, and filter cards for
 * the collection search.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


/// <summary>
/// Search categories read by filterCards. "all" matches everything and "sleeves" matches only the
/// cosmetic sets (Sleeves and Playmat). The other values match non-cosmetic cards by type
/// (abilities, allies, items) or by subtype (armors, weapons).
/// </summary>
public enum TypeSearch {
  all,
  abilities,
  allies,
  items,
  armors,
  weapons,
  sleeves
}

public class ShadowEraCard {
	
    /// <summary>
    /// Cleared at each turn start, in MakeReadied and in ResetCard. While it is true,
    /// BenefitFromHaste refuses to ready the card.
    /// </summary>
    public bool attackedDirectlyThisTurn = false;
	
	// Object itself
    public GameObject gameObject;
    /// <summary>
    /// The CardObject component on gameObject. SetObject links it back to this card. SetCard queues
    /// art through its delayedLoadTextureScript, so it must be present whenever gameObject is set.
    /// </summary>
    public CardObject cardObjectScript;

    /// <summary>
    /// -1 means not yet assigned. SetCard(int,int) stores the first side it sees here and later
    /// calls leave it alone, so ReturnToHand(true) can restore the side the card started on after a
    /// change of control.
    /// </summary>
    public int originalOwner = -1;
    /// <summary>
    /// Side 0 is the local player. A side-0 hero that dies brings defeat, the player-0 shard flag
    /// applies, and SetCard names the object "Player card"; any other side is treated as the enemy.
    /// </summary>
    public int ownerSide = 0;

    // Card Data
    public RarityEnum rarity;
    public UsableBy usableBy;
    public CardFlag cardFlag = CardFlag.None;
    public CardSet cardSet = CardSet.Crystals;
    public CardSubTypeEnum cardSubType = CardSubTypeEnum.None;
    public KeywordAbilities keywords = KeywordAbilities.None;

    /// <summary>
    /// Holds the EVID-keyed stats while data.enabled is true. SetCard(int) turns it off outside the
    /// "gameplay" scene, and the copy constructor turns it off before writing anything. Each
    /// property reads and writes only the store chosen by enabled at that moment, and nothing here
    /// copies values between the two stores. So enabled must be settled before stats are written,
    /// or earlier writes become unreachable.
    /// </summary>
    public EncryptedData data = new EncryptedData();
    /// <summary>
    /// Keys passed to data.GetInt and data.SetInt, one per protected stat. Each property below uses
    /// its own member, so the values must stay distinct from each other.
    /// </summary>
    private enum EVID {
      cardNumber         = 412,
      castCost           = 12,
      maxHealth          = 32,
      curHealth          = 94,
      durability         = 74,
      defense            = 842,
      attack             = 162,
      shadowEnergy       = 126,
      baseAttack         = 743,
      baseHealth         = 472,
    }

    private int _cardNumber = 0;
    /// <summary>
    /// Holds the number within its set after SetCard has decoded it, not the packed value. For
    /// example, packed 21005 leaves 5 here, with cardSet set to Fates and cardFlag to Foil.
    /// </summary>
    public int cardNumber {
        get {
            if (data.enabled == false) return _cardNumber;
            return data.GetInt((int)EVID.cardNumber);
        }
        set {
            if (data.enabled == false) _cardNumber = value;
            else data.SetInt((int)EVID.cardNumber, value);
        }
    }

    /// <summary>
    /// SetCard assigns this only for numbers 0 and -1 and for the Crystals ranges. For any other
    /// set it keeps its previous value unless the card script's Init sets it.
    /// </summary>
    public CardTypeEnum cardType = CardTypeEnum.Ally;

    /// <summary>
    /// SetCard sets this to 100 before the script's Init runs, and to 999 for resource cards
    /// (number 0 or -1).
    /// </summary>
    private int _castCost = 0;
    public int castCost {
        get {
            if (data.enabled == false) return _castCost;
            return data.GetInt((int)EVID.castCost);
        }
        set {
            if (data.enabled == false) _castCost = value;
            else data.SetInt((int)EVID.castCost, value);
        }
    }

    /// <summary>
    /// Static lookups keyed by set offset plus number: n for Crystals, 10000+n for Prophecies,
    /// 20000+n for Fates. The keys carry no foil or alt offsets. CacheUsableByData fills them, and
    /// GetCachedUsableBy and filterCards read them.
    /// </summary>
    public static Hashtable usableByCache = new Hashtable();
    public static Hashtable typeCache = new Hashtable();
    public static Hashtable subTypeCache = new Hashtable();

    /// <summary>
    /// A coroutine that fills the three caches. For each known number it builds a throwaway card
    /// and records its usableBy, cardType and cardSubType. Clearing first lets it be rerun, because
    /// Hashtable.Add throws on a key that is already present. It yields after clearing and after
    /// every 20th card of each range, so when a Unity host runs it with StartCoroutine the work
    /// spreads over frames. Keys covered: 1–201, 10001–10152, 10201–10220, 20001–20199 and
    /// 20201–20202.
    /// </summary>
    public static IEnumerator CacheUsableByData() {
        usableByCache.Clear();
        typeCache.Clear();
        subTypeCache.Clear();
        yield return 0;
        for (int i = 1; i <= 201; i++) {
            // Goes through the CardSet constructor with side 0, which reads GameModel.game and
            // runs SetCard and the card script's Init. So those must work even when no match is
            // running.
            ShadowEraCard card = new ShadowEraCard(i, CardSet.Crystals, 0);
            usableByCache.Add(i, card.usableBy);
            typeCache.Add( i, card.cardType );
            subTypeCache.Add( i, card.cardSubType );
            if (i % 20 == 0) yield return 0;
        }
        for (int i = 1; i <= 152; i++) {
            ShadowEraCard card = new ShadowEraCard(i, CardSet.Prophecies, 0);
            usableByCache.Add(i + 10000, card.usableBy);
            typeCache.Add( i + 10000, card.cardType );
            subTypeCache.Add( i + 10000, card.cardSubType );
            if (i % 20 == 0) yield return 0;
        }
        // SetCard loads Prophecies numbers above 200 with the Crystals script se(n-200). These
        // entries therefore hold that script's usableBy and type data under Prophecies keys.
        for (int i = 201; i <= 220; i++) {
            ShadowEraCard card = new ShadowEraCard(i, CardSet.Prophecies, 0);
            usableByCache.Add(i + 10000, card.usableBy);
            typeCache.Add( i + 10000, card.cardType );
            subTypeCache.Add( i + 10000, card.cardSubType );
            if (i % 20 == 0) yield return 0;
        }
        for (int i = 1; i <  200; i++) {
            ShadowEraCard card = new ShadowEraCard(i, CardSet.Fates, 0);
            usableByCache.Add( i + 20000, card.usableBy );
            typeCache.Add( i + 20000, card.cardType );
            subTypeCache.Add( i + 20000, card.cardSubType );
            if (i % 20 == 0) yield return 0;
        }
        for (int i = 201; i <= 202; i++) {
            ShadowEraCard card = new ShadowEraCard(i, CardSet.Fates, 0);
            usableByCache.Add( i + 20000, card.usableBy );
            typeCache.Add( i + 20000, card.cardType );
            subTypeCache.Add( i + 20000, card.cardSubType );
            if (i % 20 == 0) yield return 0;
        }
        Debug.Log("Finished caching UsableBy data");
    }

    /// <summary>
    /// Strips the foil and alt offsets but keeps the set offset, which is the form the caches use
    /// as keys. Trace 13005: it decodes to Prophecies, number 5, flags Alt and Foil, and 10000 is
    /// added back to give 10005. A Crystals card returns its bare number.
    /// </summary>
    public static int GetNormalizedCardNumber(int cardNumberAndSet) {
        CardNumberInfo cardInfo = GetCardInfo(cardNumberAndSet);
        int normalizedCardNumber = cardInfo.cardNumber;
        if (cardInfo.cardSet == CardSet.Prophecies) normalizedCardNumber += 10000;
        else if (cardInfo.cardSet == CardSet.Fates) normalizedCardNumber += 20000;
        else if (cardInfo.cardSet == CardSet.Sleeves) normalizedCardNumber += 510000;
        else if (cardInfo.cardSet == CardSet.Playmat ) normalizedCardNumber += 540000;

        return normalizedCardNumber;
    }

    /// <summary>
    /// Decodes a packed value by peeling off the largest offsets first: 540000 Playmat, 510000
    /// Sleeves, 20000 Fates, 10000 Prophecies, then 2000 for Alt and 1000 for Foil. What remains is
    /// the number. Trace 21005: it is below 510000, at least 20000 so Fates with 1005 left, below
    /// 2000, at least 1000 so Foil, leaving 5. A value with no set offset is read as Crystals.
    /// </summary>
    public static CardNumberInfo GetCardInfo(int cardNumberAndSet) {
        CardNumberInfo cardInfo = new CardNumberInfo();

        // The Hero/Ability guess runs on the still-packed value. The listed ranges cover hero
        // numbers and their foil and other-set forms. Any value of 20 or below counts as Hero,
        // including 0 and negatives. Every other value is reported as Ability, whatever the card
        // really is; SetCard decides the real type.
        if (cardNumberAndSet <= 20 ||
          ( cardNumberAndSet >= 1000  && cardNumberAndSet <= 1020  ) ||
          ( cardNumberAndSet >= 10201 && cardNumberAndSet <= 10220 ) ||
          ( cardNumberAndSet >= 11201 && cardNumberAndSet <= 11220 ) ||
          ( cardNumberAndSet >= 20001 && cardNumberAndSet <= 20010 ) ||
          ( cardNumberAndSet >= 21001 && cardNumberAndSet <= 21010 ) ||
          ( cardNumberAndSet >= 20201 && cardNumberAndSet <= 20202 ) ||
          ( cardNumberAndSet >= 21201 && cardNumberAndSet <= 21202 )
        ) {
            cardInfo.cardType = CardTypeEnum.Hero;
        } else {
            cardInfo.cardType = CardTypeEnum.Ability;
        }
        cardInfo.cardSet = CardSet.Crystals;
        if ( cardNumberAndSet >= 540000 ) {
            cardInfo.cardSet = CardSet.Playmat;
            cardNumberAndSet -= 540000;
        }
        if ( cardNumberAndSet >= 510000 ) {
            cardInfo.cardSet = CardSet.Sleeves;
            cardNumberAndSet -= 510000;
        }
        if (cardNumberAndSet >= 20000) {
            cardInfo.cardSet = CardSet.Fates;
            cardNumberAndSet -= 20000;
        }
        if (cardNumberAndSet >= 10000) {
            cardInfo.cardSet = CardSet.Prophecies;
            cardNumberAndSet -= 10000;
        }
        if (cardNumberAndSet >= 2000)
        {
            // Alt is assigned here and Foil is OR-ed in below, so a value carrying both offsets
            // ends with Alt and Foil both set; e.g. 3005 gives Alt|Foil and number 5.
            cardInfo.cardFlag = CardFlag.Alt;
            cardNumberAndSet -= 2000;
        }
        if (cardNumberAndSet >= 1000)
        {
            cardInfo.cardFlag |= CardFlag.Foil;
            cardNumberAndSet -= 1000;
        }
        cardInfo.cardNumber = cardNumberAndSet;
        return cardInfo;
    }

    /// <summary>
    /// When the key is missing, it builds a card from the decoded number and set. That happens
    /// before caching has finished, and for packed values that still carry foil or alt offsets,
    /// because the cache keys omit those.
    /// </summary>
    private static UsableBy GetCachedUsableBy(int cardNumberAndSet) {
        if (usableByCache.ContainsKey(cardNumberAndSet)) {
            return (UsableBy)usableByCache[cardNumberAndSet];
        }
        CardNumberInfo cardInfo = GetCardInfo(cardNumberAndSet);
        ShadowEraCard card = new ShadowEraCard(cardInfo.cardNumber, cardInfo.cardSet, 0);
        return card.usableBy;
    }

    /// <summary>
    /// Checks whether a hero may use a card in its deck. Sleeve and playmat values (510000 and
    /// above) always pass. Otherwise the card passes when at least one class in the list is fully
    /// set in both usableBy masks. For example, a Human|Warrior hero and a Warrior card share
    /// Warrior and pass, while a Mage-only card fails. Both lookups go through the cache with its
    /// build fallback.
    /// </summary>
    public static bool CheckCard(int heroCard, int cardNumberAndSet) {
        if (cardNumberAndSet >= 510000) return true;

        UsableBy cardUsableBy = GetCachedUsableBy(cardNumberAndSet);
        UsableBy heroUsableBy = GetCachedUsableBy(heroCard);

        UsableBy[] classes = new UsableBy[] {
            UsableBy.Human, UsableBy.Shadow, UsableBy.Warrior, UsableBy.Mage, UsableBy.Hunter,
            UsableBy.Priest, UsableBy.Rogue, UsableBy.Elemental, UsableBy.Valnotec
        };
        for (int i = 0; i < classes.Length; i++) {
            if ((heroUsableBy & classes[i]) == classes[i] && (cardUsableBy & classes[i]) == classes[i]) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The filter predicate for the collection search. Type and subtype come from the cache when
    /// the key is present, and otherwise from a freshly built card. Sleeves and playmats are never
    /// built, so on a cache miss they keep the defaults Resource and None, and only
    /// TypeSearch.sleeves matches them. A TypeSearch value that the switch does not handle returns
    /// true.
    /// </summary>
    public static bool filterCards(int cardNumber, CardSet cardSet, TypeSearch type) {
        if (type == TypeSearch.all) return true;

        CardTypeEnum foundType = CardTypeEnum.Resource;
        CardSubTypeEnum foundSubType = CardSubTypeEnum.None;
        // Sleeves and Playmat get no offset here, so their key is the bare number and can find a
        // Crystals entry. The isCosmetic test below decides their result either way, so that entry
        // is never used for them.
        int cacheKey = cardNumber;
        if (cardSet == CardSet.Fates) cacheKey += 20000;
        if (cardSet == CardSet.Prophecies) cacheKey += 10000;

        if (typeCache.Contains(cacheKey)) {
            foundType = (CardTypeEnum)typeCache[cacheKey];
            foundSubType = (CardSubTypeEnum)subTypeCache[cacheKey];
        } else if (cardSet != CardSet.Sleeves && cardSet != CardSet.Playmat) {
            ShadowEraCard card = new ShadowEraCard(cardNumber, cardSet, 0);
            foundType = card.cardType;
            foundSubType = card.cardSubType;
        }

        bool isCosmetic = (cardSet == CardSet.Sleeves || cardSet == CardSet.Playmat);
        switch (type) {
            case TypeSearch.abilities: return !isCosmetic && foundType == CardTypeEnum.Ability;
            case TypeSearch.allies:    return !isCosmetic && foundType == CardTypeEnum.Ally;
            case TypeSearch.items:     return !isCosmetic && foundType == CardTypeEnum.Item;
            case TypeSearch.armors:    return !isCosmetic && foundSubType == CardSubTypeEnum.Armor;
            case TypeSearch.sleeves:   return isCosmetic;
            case TypeSearch.weapons:   return !isCosmetic && foundSubType == CardSubTypeEnum.Weapon;
        }
        return true;
    }

    /// <summary>
    /// Passes whatever cardNumber reads before anything has been stored, and SetCard decodes that
    /// value. It runs against the default storage mode, since data.enabled has not been touched
    /// yet.
    /// </summary>
    public ShadowEraCard() {
        game = GameModel.game;
        SetCard(cardNumber);
        HighlightCard(false);
    }
    /// <summary>
    /// Takes a value that is already packed, with set, foil and alt offsets included, and hands it
    /// straight to SetCard.
    /// </summary>
    public ShadowEraCard( int aCardNumberAndSet, int aSide = 0 ) {
        game = GameModel.game;
        SetCard( aCardNumberAndSet, aSide );
        HighlightCard(false);
    }
    /// <summary>
    /// Adds only the set offset before SetCard decodes it; Crystals gets none. For example, (5,
    /// Fates) becomes 20005 and (5, Sleeves) becomes 510005.
    /// </summary>
    public ShadowEraCard( int aCardNumber, CardSet aCardSet, int aSide = 0 ) {
        if ( aCardSet == CardSet.Prophecies ) aCardNumber += 10000;
        else if ( aCardSet == CardSet.Fates ) aCardNumber += 20000;
        else if ( aCardSet == CardSet.Sleeves ) aCardNumber += 510000;
        else if ( aCardSet == CardSet.Playmat ) aCardNumber += 540000;

        game = GameModel.game;
        SetCard( aCardNumber, aSide );
        HighlightCard(false);
    }

    /// <summary>
    /// Like the previous constructor, plus the flag offsets. For example, (5, Prophecies, side,
    /// Foil|Alt) gives 10005 + 1000 + 2000 = 13005, which GetCardInfo decodes back to Prophecies 5
    /// with both flags.
    /// </summary>
    public ShadowEraCard( int aCardNumber, CardSet aCardSet, int aSide, CardFlag aCardFlag ) {
        if ( aCardSet == CardSet.Prophecies ) aCardNumber += 10000;
        else if ( aCardSet == CardSet.Fates ) aCardNumber += 20000;
        else if ( aCardSet == CardSet.Sleeves ) aCardNumber += 510000;
        else if ( aCardSet == CardSet.Playmat ) aCardNumber += 540000;

        if ((aCardFlag & CardFlag.Foil) == CardFlag.Foil)
        {
            aCardNumber += 1000;
        }
        if ((aCardFlag & CardFlag.Alt) == CardFlag.Alt)
        {
            aCardNumber += 2000;
        }
        game = GameModel.game;
        SetCard( aCardNumber, aSide );
        HighlightCard(false);
    }

    /// <summary>
    /// Builds a detached copy. A null source leaves a card with only its field initializers run.
    /// Otherwise data is switched off first, so every stat written below goes to the plain fields.
    /// SetCard reloads the card script from the source's number, set and flag. Each field is then
    /// overwritten with the source's live value, because SetCard resets them to printed values. The
    /// GameObject is not copied, the damage queue starts empty, and fire and poison sources are
    /// cleared.
    /// </summary>
    public ShadowEraCard( ShadowEraCard copy ) {
        if (copy == null)
            return;

        data.enabled = false;

        cardSet = copy.cardSet;
        cardFlag = copy.cardFlag;

        cardSubType = copy.cardSubType;

        // cardNumber is already stripped here, and SetCard adds the set and flag offsets back, so
        // the round trip lands on the same packed value; e.g. Fates 5 Foil goes back to 21005.
        SetCard( copy.cardNumber, copy.cardSet, copy.cardFlag, copy.ownerSide );

        keywords = copy.keywords;

        originalOwner = copy.originalOwner;

        ownerSide = copy.ownerSide;
        cardNumber = copy.cardNumber;
        cardType = copy.cardType;
        castCost = copy.castCost;
        maxHealth = copy.maxHealth;
        curHealth = copy.curHealth;
        durability = copy.durability;
        defense = copy.defense;
        isHighlighted = copy.isHighlighted;
        isExhausted = copy.isExhausted;
        isAbilityExhausted = copy.isAbilityExhausted;
        isCanAttack = copy.isCanAttack;
        isCanDefend = copy.isCanDefend;
        usesDurability = copy.usesDurability;
        attack = copy.attack;
        attackType = copy.attackType;
        originalAttackType = copy.originalAttackType;
        isDying = copy.isDying;
        deathDelay = copy.deathDelay;
        game = null;	// a copy lives in a simulated model (GameModel.CreateCopy), which has no Gameplay to drive
        pendingDamage = new List<DamageInfo>();
        shadowEnergy = copy.shadowEnergy;
        isPlayedFaceDown = copy.isPlayedFaceDown;
        attackCount = copy.attackCount;
        frozenCountdown = copy.frozenCountdown;
        stonedCountdown = copy.stonedCountdown;
        webbedCountdown = copy.webbedCountdown;
        distractedCountdown = copy.distractedCountdown;
        disabledCountdown = copy.disabledCountdown;
        wasDisabled = copy.wasDisabled;
        isOnFire = copy.isOnFire;
        isPoisoned = copy.isPoisoned;
        summonedAlready = copy.summonedAlready;
        isCrippled = copy.isCrippled;
        baseAttack = copy.baseAttack;
        originalAttack = copy.originalAttack;
        originalHealth = copy.originalHealth;
        canGainBonus = copy.canGainBonus;
        justSummoned = copy.justSummoned;
        attackedDirectlyThisTurn = copy.attackedDirectlyThisTurn;
        exileWhenMovedToGraveyard = copy.exileWhenMovedToGraveyard;
        revived = copy.revived;
        revivedBy = copy.revivedBy;
        fireSource = null;
        poisonSource = null;
        attackBonusEndTurn = copy.attackBonusEndTurn;

        // Attachments are copied recursively and their attachedTo is pointed at this copy, so the
        // copied tree refers only to copied cards and never to the live ones.
        for (int i = 0; i < copy.attachedCards.Count; i++) 
        {
            ShadowEraCard c = new ShadowEraCard(copy.attachedCards[i]);
            c.attachedTo = this;
            attachedCards.Add(c);
        }
        rarity = copy.rarity;
        usableBy = copy.usableBy;
        usesShadowEnergy = copy.usesShadowEnergy;
        usesDurability = copy.usesDurability;
        usableByAnyone = copy.usableByAnyone;
    }

    // Card Information
    public bool isCanAttack = true;
    /// <summary>
    /// Cleared again by ResetCard. SetCanDefend changes it, and CanDefend refuses when it is false.
    /// </summary>
    public bool isCanDefend = true;
    public bool isPlayedFaceDown = false;
    public bool isHighlighted = false;
    public bool isExhausted = false;
    public bool isAbilityExhausted = false;
    /// <summary>
    /// DestroyCard reads this and revivedBy into locals before its ResetCard clears them, then
    /// applies the revive handling to the card.
    /// </summary>
    public bool revived = false;
    public ShadowEraCard revivedBy = null;

    /// <summary>
    /// Set at a turn start while disabledCountdown is positive. OnTurnEnd counts the disable down
    /// only when this is true, and HasNegativeEffects treats it as a negative effect.
    /// </summary>
    public bool wasDisabled = false;
    public bool usesShadowEnergy = false;
    /// <summary>
    /// Lets CanUseAbility skip its mana or shadow-energy cost check. It also lets
    /// DecreaseDurability and UpdateDurability act on a card that is neither armour nor weapon.
    /// SetCard resets it to false before Init.
    /// </summary>
    public bool usesDurability = false;
    public bool usableByAnyone = false;
    private int _attack = 0;
    public int attack {
        get {
            if (data.enabled == false) return _attack;
            return data.GetInt((int)EVID.attack);
        }
        set {
            if (data.enabled == false) _attack = value;
            else data.SetInt((int)EVID.attack, value);
        }
    }

    /// <summary>
    /// The value UpdateAttack adds every bonus to. GainBaseAttack, the Crystals 172 armour trigger
    /// and the revive bonus change it. originalAttack keeps the value captured in SetCard.
    /// </summary>
    private int _baseAttack = 0;
    public int baseAttack {
        get {
            if (data.enabled == false) return _baseAttack;
            return data.GetInt((int)EVID.baseAttack);
        }
        set {
            if (data.enabled == false) _baseAttack = value;
            else data.SetInt((int)EVID.baseAttack, value);
        }
    }

    /// <summary>
    /// Captured in SetCard right after Init. UpdateAttack falls back to originalAttack for a card
    /// in hand, and SetAttack colours the attack number against it.
    /// </summary>
    public int originalAttack = 0;
    public int originalHealth = 0;

    /// <summary>
    /// Health before auras. UpdateHealth starts from it and restores it for a card in hand;
    /// GainHealth and the revive bonus raise it.
    /// </summary>
    private int _baseHealth = 0;
    public int baseHealth {
        get {
            if (data.enabled == false) return _baseHealth;
            return data.GetInt((int)EVID.baseHealth);
        }
        set {
            if (data.enabled == false) _baseHealth = value;
            else data.SetInt((int)EVID.baseHealth, value);
        }
    }

    /// <summary>
    /// Only heroes change this through SetShadowEnergy, which keeps it within 0–10. While it is
    /// positive, SetAttack leaves the hero's attack overlay to SetShadowEnergy.
    /// </summary>
    private int _shadowEnergy = 0;
    public int shadowEnergy {
        get {
            if (data.enabled == false) return _shadowEnergy;
            return data.GetInt((int)EVID.shadowEnergy);
        }
        set {
            if (data.enabled == false) _shadowEnergy = value;
            else data.SetInt((int)EVID.shadowEnergy, value);
        }
    }

    private int _maxHealth = 0;
    public int maxHealth {
        get {
            if (data.enabled == false) return _maxHealth;
            return data.GetInt((int)EVID.maxHealth);
        }
        set {
            if (data.enabled == false) _maxHealth = value;
            else data.SetInt((int)EVID.maxHealth, value);
        }
    }

    private int _curHealth = 0;
    /// <summary>
    /// The getter passes through healthOverrideByShardOrHolyShield, so for an ally on the board a
    /// stored 0 can read 1 and any other value can read 1. curHealthNotCapped reads the stored
    /// value; the setter writes it directly in both cases.
    /// </summary>
    public int curHealth {
        get {
            int health;
            if (data.enabled == false) {
                health = _curHealth;
            }
            else {
                health = data.GetInt((int)EVID.curHealth);
            }
            return healthOverrideByShardOrHolyShield( health );
        }
        set {
            if (data.enabled == false) _curHealth = value;
            else data.SetInt((int)EVID.curHealth, value);
        }
    }

    /// <summary>
    /// The raw stored health with no override. Code that adds or subtracts health uses this, so an
    /// overridden 1 is never written back as the real value.
    /// </summary>
    public int curHealthNotCapped {
        get {
            int health;
            if (data.enabled == false) {
                health = _curHealth;
            } else {
                health = data.GetInt((int)EVID.curHealth);
            }
            return health;
        }
        set {
            if (data.enabled == false) _curHealth = value;
            else data.SetInt((int)EVID.curHealth, value);
        }
    }

    /// <summary>
    /// True when any attached card is Crystals number 97. It is consulted only for an ally whose
    /// stored health is 0.
    /// </summary>
    private bool isAllyAffectedByHolyShield()
    {
        for (int i = 0; i < attachedCards.Count; i++)
            if (( attachedCards[i].cardNumber == 97 ) && 
                ( attachedCards[i].cardSet == CardSet.Crystals )) return true;

        return false;
    }

    /// <summary>
    /// Reads the shard flag for this card's side (0 means player 0, anything else player 1). It
    /// also needs the card script's CanBeDamagedByShard; both must hold.
    /// </summary>
    private bool isAffectedByShard() {
        bool isShard = ownerSide == 0 ? GameModel.gameData.shardOfPowerForPlayer0 : GameModel.gameData.shardOfPowerForPlayer1;
        return isShard && cardScript.CanBeDamagedByShard();
    }

    /// <summary>
    /// Only allies found by GameModel.AlliesContains are changed; heroes, items, cards elsewhere
    /// and a stored 1 pass through. Examples: an ally with 5 health under the shard reads 1; an
    /// ally at 0 reads 1 with Crystals 97 attached, otherwise 0. Update starts a death only when
    /// curHealth reads 0, so the 97 case keeps the ally on the board.
    /// </summary>
    private int healthOverrideByShardOrHolyShield(int health) {
        if ( ( health == 1 ) || ( cardType != CardTypeEnum.Ally ) || !GameModel.AlliesContains(this) ) return health;

        if ( health == 0 ) return isAllyAffectedByHolyShield() ? 1 : 0;
        return isAffectedByShard() ? 1 : health;
    }

    private int _durability = 0;
    /// <summary>
    /// Counted down by DecreaseDurability. UpdateDurability removes the item once this reaches 0 or
    /// below.
    /// </summary>
    public int durability {
        get {
            if (data.enabled == false) return _durability;
            return data.GetInt((int)EVID.durability);
        }
        set {
            if (data.enabled == false) _durability = value;
            else data.SetInt((int)EVID.durability, value);
        }
    }

    private int _defense = 0;
    /// <summary>
    /// Only armour stores a value here, because SetDefense returns early for every other subtype.
    /// </summary>
    public int defense {
        get {
            if (data.enabled == false) return _defense;
            return data.GetInt((int)EVID.defense);
        }
        set {
            if (data.enabled == false) _defense = value;
            else data.SetInt((int)EVID.defense, value);
        }
    }

    // Game Engine Data
    private bool isDying = false;
    /// <summary>
    /// Seconds left before a dying card resolves. Update sets it to 2 and applies the death once it
    /// falls to 0 or below. SetCard clears it together with isDying.
    /// </summary>
    private float deathDelay = 0;

    // Unity Components
    private Transform cardFront;
    private Transform cardBack;
    private Transform cardFoil;

    // Game Data
    public ShadowEraCard attachedTo = null;
    public List< ShadowEraCard > attachedCards = new List< ShadowEraCard >(); // Cards below this card.
    /// <summary>
    /// Per-card behaviour object created in SetCard, whose parent points back here. Almost every
    /// rule and event in this class is handed to it.
    /// </summary>
    public SpecificCard cardScript;
    /// <summary>
    /// Taken from GameModel.game, and null in copies. Every UI call (pausing controllers, blocking
    /// input, hiding cards, hand updates) is skipped while it is null, and Damage then applies at
    /// once.
    /// </summary>
    private Gameplay game;

    /// <summary>
    /// Delayed hits queued by Damage and applied by Update when their delay runs out. GainHealth
    /// adds them up to refuse raising health on a card that is about to die.
    /// </summary>
    private List< DamageInfo > pendingDamage = new List< DamageInfo >();
    /// <summary>
    /// Amounts dealt since the last frame. Update adds them into a single floating number and then
    /// clears the list.
    /// </summary>
    private List< int > showDamage = new List< int >();

    public AttackTypeEnum attackType = AttackTypeEnum.Sword;
    public AttackTypeEnum originalAttackType = AttackTypeEnum.Sword;

    /// <summary>
    /// Set back to 0 at each OnTurnStart and by ResetCard.
    /// </summary>
    public int attackCount = 0;

    // Frozen
    public float frozenCountdown = 0;

    // Stoned
    public int stonedCountdown = 0;

    // Distracted
    public int distractedCountdown = 0;

    // Webbed
    public int webbedCountdown = 0;

    // Disabled
    public int disabledCountdown = 0;

    // On Fire
    public bool isOnFire = false;
    /// <summary>
    /// Credited as the source of the fire tick, but only while it is not in a graveyard.
    /// RemoveDOTSource swaps it when an ally source is destroyed. SetOnFire overwrites it even when
    /// the card is already burning.
    /// </summary>
    public ShadowEraCard fireSource = null;

    // Summoning Sickness
    public bool justSummoned = true;

    // Summoned Already
    public bool summonedAlready = false;

    public bool exileWhenMovedToGraveyard = false;

    // Poison
    public bool isPoisoned = false;
    public ShadowEraCard poisonSource = null;
    /// <summary>
    /// Added to baseAttack by UpdateAttack and cleared at both turn start and turn end, so it lasts
    /// until the next turn boundary.
    /// </summary>
    public int attackBonusEndTurn = 0;

    // Crippled
    public bool isCrippled = false;

    /// <summary>
    /// The packed value from the first SetCard(int,int) call. Like originalOwner, it survives
    /// ResetCard because it is only filled while still -1.
    /// </summary>
    public int originalCardNumber = -1;

    /// <summary>
    /// When false, UpdateAttack drops each positive contribution but keeps the negative ones.
    /// GetAttackDamageIncrease, GetDefendDamageIncrease and positive GainBaseAttack calls then add
    /// nothing.
    /// </summary>
    public bool canGainBonus = true;

    /// <summary>
    /// A name override: GetCardName returns it when it is not empty. SetCard clears it.
    /// </summary>
    public string cardName = string.Empty;

	/// <summary>
	/// Links the scene object both ways. A null object is ignored, and a non-null object must carry
	/// a CardObject component.
	/// </summary>
	public void SetObject( GameObject obj ) {
			
        if ( obj != null ) {
            gameObject = obj;

            cardObjectScript = obj.GetComponent< CardObject >();
            cardObjectScript.cardScript = this;
        }
	}

    /// <summary>
    /// The per-frame driver, in this order: tick the encrypted store, update the script for cards
    /// on the board (not in deck, hand or graveyard), toggle particles for highlighted cards, start
    /// and count down a death, apply due queued damage, and finally show the combined damage
    /// number.
    /// </summary>
    public void Update( float deltaTime ) {
        data.Update(deltaTime);
        if ((!GameModel.DeckContains(this)) && (!GameModel.HandContains(this)) && (!GameModel.GraveyardContains(this)))
        {
            cardScript.OnUpdate(deltaTime);
        }

		// Each energy fragment particle is hidden and cleared while a tween on this card, or on
		// the card it is attached to, has curTime below 0.5, and shown otherwise. When there are
		// several tweens, the last one checked decides.
		if ( ( game != null ) && ( isHighlighted ) && ( gameObject != null ) )
		{
			GameObject espF = gameObject.transform.FindChild( "particles" ).gameObject;
			foreach( Transform child in espF.transform ) {
                if (child.name.Equals("energyFragments")||child.name.Equals("energyFragments1_7"))
                {
                    foreach (Transform newchild in child.transform)
                    {
                        sTween[] tweenVar = gameObject.GetComponents<sTween>();

                        for (int ii = 0; ii < tweenVar.Length; ii++)
                        {
                            if (tweenVar[ii].curTime < 0.5f)
                            {
                                newchild.gameObject.GetComponent<ParticleSystem>().Clear();
                                newchild.gameObject.SetActive(false);
                            }
                            else
                            {
                                newchild.gameObject.SetActive(true);
                            }
                        }

                        if (attachedTo != null)
                        {
                            sTween[] attachedToTweens = attachedTo.gameObject.GetComponents<sTween>();

                            for (int jj = 0; jj < attachedToTweens.Length; jj++)
                            {
                                if (attachedToTweens[jj].curTime < 0.5f)
                                {
                                    newchild.gameObject.GetComponent<ParticleSystem>().Clear();
                                    newchild.gameObject.SetActive(false);
                                }
                                else
                                {
                                    newchild.gameObject.SetActive(true);
                                }
                            }
                        }
                    }
                }
			}
		}
        
        // Reads curHealth with the override, so a protected ally whose stored 0 reads 1 does not
        // start dying. Only allies and heroes die here; items are removed by _DoDamage.
        if ( ( curHealth == 0 ) && !isDying )
        {
            if ((cardType == CardTypeEnum.Ally) || (cardType == CardTypeEnum.Hero))
            {
                isDying = true;
                deathDelay = 2.0f;
                if (game != null)
                {
                    // Controllers stay paused for the whole two-second delay while the card dies.
                    game.PauseControllers(deathDelay);
                }
            }
        }

        if ( isDying && ( deathDelay > 0 )) {

            deathDelay -= deltaTime;

            if ( deathDelay <= 0 ) {
                // A hero's death ends the match from side 0's point of view: its own hero falling
                // is defeat, any other hero falling is victory. Heroes never reach DestroyCard
                // from here.
                if ( cardType == CardTypeEnum.Hero ) {
                    if ( ownerSide == 0 ) {
                        GameModel.GameStateActivate( GameState.GameStateType.defeat );
                    } else {
                        GameModel.GameStateActivate( GameState.GameStateType.victory );
                    }
                } else {
                    DestroyCard();
                }
            }
        }

        // Each queued hit counts down by the frame time and is applied once its delay reaches 0 or
        // below. _DoDamage can destroy the card, and ResetCard then replaces pendingDamage with a
        // new empty list, so RemoveAt is guarded by a count check. The i-- keeps the index on the
        // item that slid into the freed slot.
        for ( int i = 0; i < pendingDamage.Count; i++ ) 
        {
            pendingDamage[i].delay -= deltaTime;
            if ( pendingDamage[i].delay <= 0 ) 
            {
                _DoDamage( pendingDamage[ i ] );
                if ( pendingDamage.Count > i ) pendingDamage.RemoveAt( i );
                i--;
            }
        }

        if (showDamage.Count > 0) {

            // Adds every hit since the last frame into one number; e.g. hits of 3 and 4 show as 7.
            // The ones digit is drawn first. When the total is 10 or more, a second number showing
            // dmg/10 is placed 8 units along x, or 18 for an unparented hero.
            int dmg = 0;
            for ( int i = 0; i < showDamage.Count; i++ ) 
            {
                dmg += showDamage[i];
            }
            showDamage.Clear();

            if ( gameObject != null ) {
                Vector3 lpos = gameObject.transform.position;
                // An unparented hero gets larger offsets than attached cards and allies, so its
                // number sits at a different spot.
                if ((cardType == CardTypeEnum.Hero) && (gameObject.transform.parent == null))
                {
                    lpos.x -= 21f;
                    lpos.y += 1;
                    lpos.z += 27f;
                } else {
                    lpos.x -= 10.0f;
                    lpos.y += 1.0f;
                    lpos.z += 14.5f;
                }

                // The "HealNumber" prefab is loaded from Resources, tinted red, then faded, moved
                // and scaled over 2 s. Input is blocked for 2 s and the object is destroyed after
                // 3 s.
                GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("HealNumber"));
                obj.transform.position = lpos;
                obj.transform.rotation = gameObject.transform.rotation;
                obj.transform.parent = gameObject.transform;

                // SetNumber draws one atlas cell, and GetNumberOffset has cells only for 0–9, 47
                // and 120. So the ones digit always draws correctly, while a total of 100 or more
                // makes dmg/10 fall outside the digits.
                SetNumber(obj, dmg % 10);
                obj.renderer.material.color = new Color(1, 0, 0);

                sTween.fadeTo( obj, 2.0f, 0.0f, 0f, sTween.EasingType.linear );
                sTween.moveTo( obj, 2.0f, 0.0f, obj.transform.localPosition.x,
                        obj.transform.localPosition.y, -33f, sTween.EasingType.linear );
                sTween.scaleTo( obj, 2.0f, 0.0f, 1.5f, 1.5f, 1.5f, sTween.EasingType.linear );

                if ( game != null ) {
                    game.BlockInput(2.0f);
                }
                GameObject.Destroy(obj, 3.0f);
                if (dmg >= 10) 
                {
                    if ((cardType == CardTypeEnum.Hero) && (gameObject.transform.parent == null))
                    {
                        lpos.x += 18;
                    } else {
                        lpos.x += 8;
                    }
                    obj = (GameObject)GameObject.Instantiate(Resources.Load("HealNumber"));
                    obj.transform.position = lpos;
                    obj.transform.rotation = gameObject.transform.rotation;
                    obj.transform.parent = gameObject.transform;

                    SetNumber(obj, dmg / 10);
                    obj.renderer.material.color = new Color(1, 0, 0);

                    sTween.fadeTo( obj, 2.0f, 0.0f, 0f, sTween.EasingType.linear );
                    sTween.moveTo( obj, 2.0f, 0.0f, obj.transform.localPosition.x,
                            obj.transform.localPosition.y, -33f, sTween.EasingType.linear );
                    sTween.scaleTo( obj, 2.0f, 0.0f, 1.5f, 1.5f, 1.5f, sTween.EasingType.linear );
                    if ( game != null ) {
                        game.BlockInput(2.0f); 
                    }
                    GameObject.Destroy(obj, 3.0f);
                }
            }
			
        }
    }

    /// <summary>
    /// Appends the card, reparents its object under this card's object and slides it into a stacked
    /// slot chosen by the count: the nth attachment moves to offsets -0.5n and -3.5n, e.g. -1.5 and
    /// -10.5 for the third. attachedTo is set before the script's OnCardAttached runs, so that hook
    /// already sees the link.
    /// </summary>
    public void AttachCard( ShadowEraCard card ) 
    {
        attachedCards.Add( card );

        if ( card.gameObject != null ) {
            GameObject cardObject = card.gameObject;
            cardObject.transform.parent = gameObject.transform;

            cardObject.transform.localScale = new Vector3(1, 1, 1);
            sTween.moveTo( cardObject, 0.5f, 0f, 0f, -0.5f * attachedCards.Count, -3.5f * attachedCards.Count );
            sTween.rotateTo( cardObject, 0.5f, 0f, 0f, 0f, 0f );
        }

        card.attachedTo = this;
        cardScript.OnCardAttached( card );
    }

    /// <summary>
    /// Adds an effect prefab as a child, but only when no child with that name exists yet, so
    /// repeated calls don't stack. The prefab is loaded from Resources by effectName and copies the
    /// "Card Front" local rotation and scale. "sfx/CursePriest" is stored as a child named
    /// "CursePriest", which matches StopEffect's lookup. "Distracted" gets no local rotation.
    /// </summary>
    public void StartEffect( string effectName ) {
		if ( gameObject != null ) {

			Transform child = null;
			if (effectName == "sfx/CursePriest")
			{
                child = gameObject.transform.Find("CursePriest");
			} else {
				child = gameObject.transform.Find( effectName );
			}
			if ( child == null ) {

				// The card object must have a "Card Front" child, since the new effect copies its
				// orientation and scale.
				Transform oldChild = gameObject.transform.Find( "Card Front" );

				Vector3 newPos = gameObject.transform.position;
				newPos.y += 0.1f;

				GameObject obj = (GameObject)GameObject.Instantiate( Resources.Load( effectName ) );
				obj.transform.position = newPos;
				obj.transform.rotation = gameObject.transform.localRotation;
			 	obj.transform.parent = gameObject.transform;

                obj.name = effectName;
				obj.transform.localRotation = oldChild.localRotation;
			 	obj.transform.localScale = oldChild.localScale;

                if (obj.name == "sfx/CursePriest")
                {
                    obj.name = "CursePriest";
                } 
                if (obj.name == "Distracted")
                {
                    obj.transform.localRotation = Quaternion.identity;
                }
			}
		}
	}

    /// <summary>
    /// Destroys the named effect child if it exists; a missing effect or object is ignored. The
    /// "sfx/CursePriest" path is mapped to the child name StartEffect gave it.
    /// </summary>
    public void StopEffect( string effectName ) {
		if ( gameObject != null ) {
			if ( effectName == "sfx/CursePriest" ) effectName = "CursePriest";
			Transform child = gameObject.transform.Find( effectName );
			if ( child ) {
				GameObject.Destroy( child.gameObject );
			}
		}
	}

    /// <summary>
    /// Returns a card to its printed state. It runs the script's OnKilled, removes effects and
    /// attachments, reloads script and stats through SetCard with the same number, set, flag and
    /// side, then clears every status. originalOwner and originalCardNumber survive, because
    /// SetCard only fills them while they are -1. It ends by telling GameModel and refreshing
    /// status.
    /// </summary>
    public void ResetCard() 
    {
        OnKilled();
        if (gameObject != null)
        {
            StopEffect("Ice");
            StopEffect("Flames");
            StopEffect("Webs");
            StopEffect("Poison");
            StopEffect("sfx/CursePriest");
            StopEffect("Stoned");
            StopEffect("Distracted");
            StopEffect("Stealth");
            StopEffect("Disabled");
        }

        // Attachments are removed before SetCard, so their Detatch hooks run against the old
        // script and state. RemoveAttachCards then recomputes health and attack before the reload.
        RemoveAttachCards();
        keywords = KeywordAbilities.None;
        SetCard(cardNumber, cardSet, cardFlag, ownerSide);
        isCanAttack = true;
        isCanDefend = true;
        frozenCountdown = 0;
        webbedCountdown = 0;
        stonedCountdown = 0;
        disabledCountdown = 0;
        distractedCountdown = 0;
        isOnFire = false;
        isPoisoned = false;
        isCrippled = false;
        summonedAlready = false;
        attachedTo = null;
        canGainBonus = true;
        justSummoned = true;
        attackedDirectlyThisTurn = false;
        exileWhenMovedToGraveyard = false;
        revived = false;
        revivedBy = null;
        // A new list drops any queued hits. Update's guarded RemoveAt depends on this replacement
        // when a queued hit destroys the card.
        pendingDamage = new List<DamageInfo>();
        attackCount = 0;
        SetExhausted(false);
        SetAbilityExhausted(false);
        GameModel.OnCardReset(this);
        GameModel.RefreshStatus();
    }

    /// <summary>
    /// Called on each hero and ally when an ally is destroyed. A fire or poison source equal to
    /// that ally is replaced with whatever GameModel.GetHero returns for it, so later ticks still
    /// have a source that OnTurnStart can check.
    /// </summary>
    public void RemoveDOTSource(ShadowEraCard destroyedSource)
    {
       
        if (fireSource == destroyedSource)
        {
            fireSource = GameModel.GetHero(fireSource);
        }
        if (poisonSource == destroyedSource)
        {
            poisonSource = GameModel.GetHero(poisonSource);
        }
    }

    /// <summary>
    /// A static marker that DestroyCard checks to decide whether its call runs ResetCard.
    /// </summary>
    public static ShadowEraCard destroying = null;

    /// <summary>
    /// Takes a card off the board. It notifies GameModel and retargets fire and poison sources that
    /// point at a destroyed ally. Resources (number 0 or -1) are removed, other cards go to the
    /// graveyard. Then it resets the card, applies revive handling and re-activates a game state.
    /// Type and revive fields are read into locals first, because ResetCard clears revived and
    /// revivedBy and SetCard may change cardType.
    /// </summary>
    public void DestroyCard() 
    {
        CardTypeEnum tmpCardType = cardType;
        bool ownsLock = false;
        GameModel.OnDestroyed(this);
        
        // ResetCard later runs only when ownsLock was taken, that is, when destroying did not
        // already hold this card on entry.
        if (destroying == this)
        {
            Debug.Log( "***** Attempting to re-destroy card " + cardNumber + " set " + cardSet );
			
        } else {
            destroying = this;
            ownsLock = true;
        }

        destroying = null;

        if (tmpCardType == CardTypeEnum.Ally)
        {
            if (GameModel.GetHero() != null)
            {
                GameModel.GetHero().RemoveDOTSource(this);
            }

            if (GameModel.GetEnemyHero() != null)
            {
                GameModel.GetEnemyHero().RemoveDOTSource(this);
            }

            for (int i = 0; i < GameModel.AlliesCount(); i++)
            {
                GameModel.GetAlly(i).RemoveDOTSource(this);
            }

            for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
            {
                GameModel.GetEnemyAlly(i).RemoveDOTSource(this);
            }

            GameModel.gameData.allyWasKilledThisTurn = true;
        }

        // Resource cards are removed from the model and their object is destroyed after one
        // second, instead of going to the graveyard.
        if (( cardNumber == 0 ) || ( cardNumber == -1 ) ) {

            GameModel.RemoveResource( this );

            if ( gameObject != null ) {
                GameObject.Destroy( gameObject, 1 );
            }

        } else {
            GameModel.AddGraveyard( this );
        }

        bool revivedByFlag = revived;
        ShadowEraCard revivedByCard = revivedBy;

        if (ownsLock)
        {
            ResetCard();

        }

        // A revived card comes back exhausted and counted as already summoned, and combat is
        // aborted. If it was the attacker in the current combat, gameData records that too.
        if (revivedByFlag) 
        {
            summonedAlready = true;
            GameModel.gameData.abortCombat = true;
            SetExhausted(true);

            cardScript.OnRevived();

            if ((this == GameModel.gameData.attacker) && GameModel.gameData.inCombat)
            {
                GameModel.gameData.attackerWasRevivedInCombat = true;
            }
            

            if (revivedByCard != null)
            {
                // With a Crystals 39 reviver, a revived ally gains 2 max health, is healed to full
                // and gains 2 base attack. With a Fates 180 reviver, it is set on fire with the
                // reviver as the source.
                if ((tmpCardType == CardTypeEnum.Ally) && (revivedByCard.cardNumber == 39) && ( revivedByCard.cardSet == CardSet.Crystals))
                {
                    maxHealth += 2;
                    baseHealth = maxHealth;
                    SetHealth(maxHealth);
                    baseAttack += 2;
                    UpdateAttack();
                    UpdateHealth();
                }
                else if ((tmpCardType == CardTypeEnum.Ally) && (revivedByCard.cardNumber == 180) && (revivedByCard.cardSet == CardSet.Fates))
                {
                    SetOnFire(revivedByCard);
                }
            }

        }

        // The discard, draw and sacrifice states are activated again so they continue with the
        // changed board, and the camera returns to the player when side 0 is current. Any other
        // state falls back to the action state.
        if (GameModel.CurGameState() == GameState.GameStateType.discard ||
            GameModel.CurGameState() == GameState.GameStateType.draw ||
            GameModel.CurGameState() == GameState.GameStateType.sacrifice)
        {
            GameModel.GameStateActivate(GameModel.CurGameState());

            if (GameModel.CurSide() == 0)
            {
                CameraControl.MoveCamera(CameraControl.CameraPosition.Player);
            }
        } else {
            GameModel.GameStateActivate(GameState.GameStateType.action);
        }

        GameModel.RefreshStatus();
    }

    /// <summary>
    /// Removes from the end so indexes stay valid, calling Detatch(false, true) on each card and
    /// notifying GameModel. It recomputes health before attack only after the list is empty.
    /// </summary>
    public void RemoveAttachCards() 
    {
        while ( attachedCards.Count > 0 ) 
        {
            ShadowEraCard card = attachedCards[attachedCards.Count - 1];

            card.cardScript.Detatch( false, true );
            attachedCards.Remove( card );
            GameModel.OnCardDetached( this, card, false);
        }
		UpdateHealth();
		UpdateAttack();
    }

    /// <summary>
    /// Detaches one card and notifies GameModel with the same dontKill value. The remaining
    /// attachments then slide into the stacked slots AttachCard uses, counted from 1; e.g. after
    /// the first of three is removed, the other two move to slots 1 and 2.
    /// </summary>
    public void RemoveAttachedCard( ShadowEraCard card, bool dontKill = false ) {
        card.cardScript.Detatch( dontKill, false );
        attachedCards.Remove( card );
        GameModel.OnCardDetached( this, card, dontKill);
        for ( int i = 0; i < attachedCards.Count; i++ ) 
        {
            if ( attachedCards[i].gameObject != null ) {
                sTween.moveTo( attachedCards[i].gameObject, 0.5f, 0f, 0f, -0.5f * ( i + 1 ), -3.5f * (i+1) );
            }
        }
		UpdateHealth();
		UpdateAttack();
    }

    /// <summary>
    /// Shows or hides the "outline" child and the matching energy fragments. Turning it off also
    /// resets the outline colour to "auto". isHighlighted is set even when there is no object, and
    /// Update relies on it to toggle particles.
    /// </summary>
    public void HighlightCard( bool shouldHighlight ) {
        if ( gameObject != null ) {

            if (!shouldHighlight)
                SetHighlightColor("auto");

            Transform child = gameObject.transform.Find( "outline" );
			if ( child ) {
				child.gameObject.SetActive( shouldHighlight );
                ActivateEnergyFragments(GetEnergyFragmentsName(), shouldHighlight);
			}
        }

        isHighlighted = shouldHighlight;
    }
	
	/// <summary>
	/// Chooses the particle set by the object's x scale: above 1.2 up to 1.7 gives
	/// "energyFragments1_7", anything else gives "energyFragments". For example, 1.5 gives the 1_7
	/// set, while 1.0 or 2.0 give the default.
	/// </summary>
	public string GetEnergyFragmentsName(){
        if (this.gameObject.transform.localScale.x > 1.2f && this.gameObject.transform.localScale.x <= 1.7f)
        {
			return "energyFragments1_7";
        }
        return "energyFragments";
	}
	
	/// <summary>
	/// Under the "particles" child, activates or hides only the named set and clears its particle
	/// systems. Every other child is deactivated, so at most one set is visible at a time.
	/// </summary>
	public void ActivateEnergyFragments(string energyFragmentsName, bool shouldHighlight){
		GameObject espF = gameObject.transform.FindChild( "particles" ).gameObject;
		 foreach (Transform child in espF.transform) {
            if (child.name.Equals(energyFragmentsName))
            {
               child.gameObject.SetActive(shouldHighlight);
               foreach (Transform espNC in child)
               {
                   espNC.GetComponent<ParticleSystem>().Clear();
               }
            }
            else
            {
                child.gameObject.gameObject.SetActive(false);
            }
        }
	}

    /// <summary>
    /// Packs a plain number with its set and flag offsets, then loads it; e.g. (5, Fates, Foil, 1)
    /// gives 5 + 20000 + 1000 = 21005.
    /// </summary>
    public void SetCard( int cardNo, CardSet aCardSet, CardFlag aCardFlag, int side ) {
        if ( aCardSet == CardSet.Prophecies ) cardNo += 10000;
        else if ( aCardSet == CardSet.Fates ) cardNo += 20000;
        else if ( aCardSet == CardSet.Sleeves ) cardNo += 510000;
        else if ( aCardSet == CardSet.Playmat ) cardNo += 540000;

        if ((aCardFlag & CardFlag.Foil) == CardFlag.Foil)
        {
            cardNo += 1000;
        }
        if ((aCardFlag & CardFlag.Alt) == CardFlag.Alt)
        {
            cardNo += 2000;
        }
        SetCard( cardNo, side );
    }

	/// <summary>
	/// Records the side, fills originalOwner and originalCardNumber only on the first call, loads
	/// the card, and then names the object by side and packed number.
	/// </summary>
	public void SetCard( int cardNo, int side ) {
		
		ownerSide = side;
        if (originalOwner == -1)
        {
            originalOwner = ownerSide;
        }
        if (originalCardNumber == -1)
        {
            originalCardNumber = cardNo;
        }

		SetCard( cardNo );
		
		  
        if (gameObject != null) 
        {
			if (side == 0){
				gameObject.name = "Player card "+cardNo;
			} else {
				gameObject.name = "Enemy card "+cardNo;
			}
        }

	}
	
    /// <summary>
    /// The central loader. It decodes the packed value, builds the card script, sets default stats,
    /// picks the art and assigns the type for Crystals and resource numbers. Then the script's Init
    /// sets its own stats, and those are copied into the base and original fields before every
    /// overlay is refreshed. The copies must come after Init, since they capture the attack,
    /// maxHealth and attackType that Init leaves.
    /// </summary>
    private void SetCard( int cardNo ) 
    {
        // Encrypted storage is used only in the scene named "gameplay" (compared
        // case-insensitively); in any other scene values go to the plain fields.
        if (Application.loadedLevelName.ToLower() != "gameplay")
        {
            data.enabled = false;
        }

        CardNumberInfo cardInfo = GetCardInfo( cardNo );

        cardFlag = cardInfo.cardFlag;
		cardSet = cardInfo.cardSet;
		cardNo = cardInfo.cardNumber;

        attackType = AttackTypeEnum.Sword;
        cardName = string.Empty;
        // Script class names are a prefix plus three digits: se### for Crystals, ex### for
        // Prophecies and sf### for Fates. Prophecies numbers above 200 reuse se(n-200), so
        // Prophecies 205 becomes se005. Sleeves and Playmat keep the se### set here.
        string cardScriptName = string.Format( "se{0:000}", cardNo );

        if ( cardNo <= 0 ) {
            cardScript = new SpecificCard();
        } else {

            if ( cardSet == CardSet.Crystals ) {
                cardScriptName = string.Format( "se{0:000}", cardNo );
            } else if ( cardSet == CardSet.Prophecies ) {
                if ( cardNo > 200 ) cardScriptName = string.Format( "se{0:000}", cardNo - 200 );
                else cardScriptName = string.Format( "ex{0:000}", cardNo );
            } else if ( cardSet == CardSet.Fates ) {
                cardScriptName = string.Format("sf{0:000}", cardNo);
            }

            // Looks the name up in CardScripts.types first, then with Type.GetType. An unknown
            // name gives a plain SpecificCard, and so does any number of 0 or below.
            System.Type scriptType = CardScripts.types.ContainsKey( cardScriptName ) ? CardScripts.types[cardScriptName] : System.Type.GetType( cardScriptName );

            if ( scriptType == null ) {
                cardScript = new SpecificCard();
            } else {
                cardScript = (SpecificCard)System.Activator.CreateInstance( scriptType );
            }
        }
        cardScript.parent = this;

        isDying = false;
        isPlayedFaceDown = false;
        deathDelay = 0.0f;
        // Stats go back to defaults before Init: cost 100, health and attack 0, no subtype. Init
        // only needs to set what differs.
        cardNumber = cardNo;
        castCost = 100;
        maxHealth = 0;
        curHealth = 0;
        attack = 0;
        cardSubType = CardSubTypeEnum.None;

        if ( gameObject && cardFront == null ) 
        {
            cardFront = gameObject.transform.Find( "Card Front" );
        }
        if ( gameObject && cardBack == null ) 
        {
            cardBack = gameObject.transform.Find( "Card Back" );
        }
        if ( gameObject && cardFoil == null ) 
        {
            cardFoil = gameObject.transform.Find( "Foil" );
        }

        if ( cardFoil )
        {
            cardFoil.gameObject.SetActive( false );
        }

        // Numbers 0 and -1 are resources: cost 999, no health, and the front uses the back's
        // material.
        if ( ( cardNo == -1 ) || ( cardNo == 0 ) ) {
            castCost = 999;
            maxHealth = 0;
            cardType = CardTypeEnum.Resource;
            cardSubType = CardSubTypeEnum.None;

            if ( gameObject != null ) {
                cardFront.renderer.sharedMaterial = cardBack.renderer.sharedMaterial;
            }

        } else 
        {
            // Art names are the prefix plus three digits, with "b" added for Alt, and "f" for the
            // foil front and "fm" for its mask. For example, Fates 12 foil alt gives sf012bf and
            // sf012bfm. The foil branch runs only when cardFlag is exactly Foil.
            string altPath = string.Empty;
            if ((cardFlag & CardFlag.Alt) == CardFlag.Alt)
            {
                altPath = "b";
            }

            if ( gameObject != null ) 
            {
                cardObjectScript.delayedLoadTextureScript.ResetTextures();
                if (cardFlag == CardFlag.Foil)
                {
                    cardFoil.gameObject.SetActive(true);
                    string texPath;
                    string texMaskPath;
                    if (cardSet == CardSet.Crystals)
                    {
                        texPath = string.Format("se{0:000}" + altPath + "f", cardNumber);
                        texMaskPath = string.Format("se{0:000}" + altPath + "fm", cardNumber);
                    }
                    else if (cardSet == CardSet.Fates)
                    {
                        texPath = string.Format("sf{0:000}" + altPath + "f", cardNumber);
                        texMaskPath = string.Format("sf{0:000}" + altPath + "fm", cardNumber);
                    } else
                    {
                        texPath = string.Format("ex{0:000}" + altPath + "f", cardNumber);
                        texMaskPath = string.Format("ex{0:000}" + altPath + "fm", cardNumber);
                    }

                    cardObjectScript.delayedLoadTextureScript.RegisterTexture(cardFront.gameObject, texPath);
                    cardObjectScript.delayedLoadTextureScript.RegisterMask(cardFoil.gameObject, texMaskPath);
                }
                else
                {
                    string texPath;
                    if (cardSet == CardSet.Crystals)
                    {
                        texPath = string.Format("se{0:000}" + altPath, cardNumber);
                    }
                    else if (cardSet == CardSet.Fates)
                    {
                        texPath = string.Format("sf{0:000}" + altPath, cardNumber);
                    }
                    else
                    {
                        texPath = string.Format("ex{0:000}" + altPath, cardNumber);
                    }
                    cardObjectScript.delayedLoadTextureScript.RegisterTexture(cardFront.gameObject, texPath);
                }
            }

            if ( cardNo == 0 ) {
                
                cardType = CardTypeEnum.Resource;
                cardSubType = CardSubTypeEnum.None;

            } else if ( cardSet == CardSet.Crystals ) {
                // Heros: 1 - 20
                if ( cardNo <= 20 ) {
                    cardType = CardTypeEnum.Hero;
                }
                // Allies: 21 - 60
                else if ( cardNo <= 60 ) {
                    cardType = CardTypeEnum.Ally;
                }
                // Effects: 61 - 160
                else if ( cardNo <= 160 ) {
                    cardType = CardTypeEnum.Ability;
                }
                // Armor: 161 - 180
                else if ( cardNo <= 180 ) {
                    cardType = CardTypeEnum.Item;
                    cardSubType = CardSubTypeEnum.Armor;
                }
                // Weapon: 181 - 200
                else {
                    cardType = CardTypeEnum.Item;
                    cardSubType = CardSubTypeEnum.Weapon;
                }
            }
        }

        keywords = KeywordAbilities.None;
        usesDurability = false;
        // Init runs after keywords and usesDurability are cleared, so it sets them from scratch.
        // The attack, maxHealth and attackType it leaves become the base and original values
        // below.
        cardScript.Init();
        cardScript.ClearTargets();
        baseAttack = attack;
        originalAttack = attack;
        originalAttackType = attackType;
        baseHealth = maxHealth;
        originalHealth = maxHealth;
        // These setters also repaint the number overlays. UpdateDurability runs after Init, so an
        // armour or weapon needs durability above 0 by then, or it takes 99 damage.
        SetHealth( maxHealth );
        SetAttack( attack );
        SetAbilityExhausted(false);
        SetExhausted(false);
        HighlightCard(false);
        UpdateDurability();
        SetDefense(defense);
    }

    /// <summary>
    /// Removes the sleeve offset and loads "backNNN" from the card asset bundle; e.g. 510007 gives
    /// back007. A missing texture is only logged.
    /// </summary>
    public void SetCardBack( int number ) {
        if (number >= 510000)
        {
            number -= 510000;
        }

        string backName = string.Format( "back{0:000}", number );
		Texture backTexture = (Texture)GameManager.cardAssetBundle.Load( backName );
        	
        if (backTexture == null) {
            Debug.Log("Error: Card back not found: " + backName);
        } else {
            cardBack.renderer.material.mainTexture = backTexture;
        }
    }

    /// <summary>
    /// A coroutine that downloads "&lt;texName&gt;.jpg" with WWW and, if a texture arrives, puts it
    /// on the card front. It runs only when a Unity host starts it with StartCoroutine.
    /// </summary>
    public IEnumerator LoadTextureFromWeb( string texName ) 
    {
        string fullPath = "http://www.cardsite.example/cards/"+ texName + ".jpg";
        Debug.Log( "LoadTextureFromWeb " + fullPath );

        // Start a download of the given URL
        WWW request = new WWW( fullPath );

        // wait until the download is done
        yield return request;
        if (request.texture != null)
        {
            cardFront.renderer.material.mainTexture = request.texture;
            request.Dispose();
        }
    }

    /// <summary>
    /// Caps the value at 40, stores it, and shows the cards/numbers texture for curHealth, which
    /// passes through the override. The health overlay is hidden on cards whose maxHealth is 0.
    /// </summary>
    public void SetHealth( int health ) 
    {
		if ( health > 40 ) health = 40;
        curHealth = health;

        if ( gameObject != null ) {
            Transform child = gameObject.transform.Find( "health" );
			if ( child ) {
                if ( maxHealth == 0 ) {
					child.gameObject.SetActive( false );
				} else {
	                child.gameObject.SetActive( true );

					string numPath = "cards/numbers/"+curHealth;
					Texture numText = (Texture)Resources.Load( numPath );

					child.renderer.material.mainTexture = numText;
				}
			}
        }
    }

    /// <summary>
    /// Only armour, weapons, usesDurability cards and Fates card 139 lose durability.
    /// GetDurabilityLoss supplies the amount; e.g. 1 base plus 1 extra takes durability 3 down to
    /// 1.
    /// </summary>
    public void DecreaseDurability() 
    {
        if (cardSubType != CardSubTypeEnum.Armor && cardSubType != CardSubTypeEnum.Weapon && !usesDurability) 
        {
            if (cardNumber != 139 || cardSet != CardSet.Fates)
            {
                return;
            }
        }
        int lossAmt = GetDurabilityLoss();
        durability = durability - lossAmt;
        UpdateDurability();
    }

    /// <summary>
    /// Items only. At 0 or below, durability is clamped to 0 and the item takes 99 damage, delayed
    /// 0.1 s when it has an object; _DoDamage's item branch then detaches or destroys it. Armour
    /// shows durability in the "attack" overlay and other items in "health"; above 40 the overlay
    /// is hidden.
    /// </summary>
    public void UpdateDurability() {
        if (cardType != CardTypeEnum.Item) { return; }
        if (cardSubType != CardSubTypeEnum.Armor && cardSubType != CardSubTypeEnum.Weapon && !usesDurability)
        {
            if (cardNumber != 139 || cardSet != CardSet.Fates)
            {
                return;
            }
        }

        if ( durability <= 0 ) {
            durability = 0;
			if (gameObject != null)
			{
				Damage(99, 0.1f);
			} 
			else 
			{
				Damage(99);
			}
        }

        if ( gameObject == null ) return;

        if ( cardSubType == CardSubTypeEnum.Armor ) {
            Transform child = gameObject.transform.Find( "attack" );
            if ( child ) {
                if ( durability > 40 ) {
                    child.gameObject.SetActive( false );
                } else {
                    child.gameObject.SetActive( true );
                    string numPath = "cards/numbers/"+durability;
                    Texture numText = (Texture)Resources.Load( numPath );
                    child.renderer.material.mainTexture = numText;
                }
            }
        } else {
            Transform child = gameObject.transform.Find( "health" );
            if ( child ) {
                if ( durability > 40 ) {
                    child.gameObject.SetActive( false );
                } else {
                    child.gameObject.SetActive( true );
                    string numPath = "cards/numbers/"+durability;
                    Texture numText = (Texture)Resources.Load( numPath );
                    child.renderer.material.mainTexture = numText;
                }
            }
        }
    }

	/// <summary>
	/// Keeps attack at 0 or above, then caps it at 40, and redraws it. A hero with shadow energy
	/// returns before the cap and leaves its attack overlay to SetShadowEnergy. Armour never shows
	/// attack. At 0, anything that is neither an ally nor a weapon hides the overlay. The number is
	/// green above originalAttack, red below it, white when equal.
	/// </summary>
	private void SetAttack( int newAttack ) {
        attack = newAttack;
        if (attack < 0)
        {
            attack = 0;
        }
		if (cardType == CardTypeEnum.Hero && shadowEnergy > 0)
			return;
		
		if (attack > 40)
			attack = 40;
		
        if ( gameObject != null ) 
        {
            Transform child = gameObject.transform.Find( "attack" );
			if ( child ) 
            {
                if ( cardSubType == CardSubTypeEnum.Armor ) {
                    return;
                }

                if ((attack <= 0) && (cardType != CardTypeEnum.Ally) && (cardSubType != CardSubTypeEnum.Weapon))
                {
                    child.gameObject.SetActive( false );
				} else {
                    int displayAttack = attack;
                    if (displayAttack < 0)
                    {
                        displayAttack = 0;
                    }

                    child.gameObject.SetActive( true );
					string numPath = "cards/numbers/"+displayAttack;
					Texture numText = (Texture)Resources.Load( numPath );
					child.renderer.material.mainTexture = numText;

                    if ( attack > originalAttack ) {
                        child.renderer.material.color = new Color( 0.6f, 1, 0.6f );
                    } else if ( attack < originalAttack ) {
                        child.renderer.material.color = new Color( 1, 0.6f, 0.6f );
                    } else {
                        child.renderer.material.color = new Color( 1, 1, 1 );
                    }
				}
			}
        }
	}

    /// <summary>
    /// Ignored for anything but armour. Draws defense in the "health" overlay, hidden above 40.
    /// </summary>
    public void SetDefense( int newDefense ) 
	{
        if (cardSubType != CardSubTypeEnum.Armor)
        {
            return;
        }
        defense = newDefense;

        if ( gameObject == null ) return;

        if ( cardSubType == CardSubTypeEnum.Armor ) {
            Transform child = gameObject.transform.Find( "health" );
            if ( child ) {
                if ( defense > 40 ) {
                    child.gameObject.SetActive( false );
                } else {
                    child.gameObject.SetActive( true );
                    string numPath = "cards/numbers/"+defense;
                    Texture numText = (Texture)Resources.Load( numPath );
                    child.renderer.material.mainTexture = numText;
                }
            }
        }
    }

	/// <summary>
	/// Heroes only. Keeps the value within 0–10, shows the energy icon (hidden at 0) and writes the
	/// number into the attack overlay. OnGainedShadowEnergy fires only on a net rise after the
	/// clamp: from 9, setting 12 stores 10 and fires; from 10 it stores 10 and does not fire.
	/// </summary>
	public void SetShadowEnergy( int newEnergy ) 
    {
		if (cardType != CardTypeEnum.Hero)
			return;
		int oldShadowEnergy = shadowEnergy;
		shadowEnergy = newEnergy;
		
		if (shadowEnergy < 0)
			shadowEnergy = 0;
		
		if ( shadowEnergy > 10 )
			shadowEnergy = 10;
		
		if ( gameObject != null )
        {
            Transform child = gameObject.transform.Find( "ShadowEnergy" );
			if ( child ) 
            {
				if (shadowEnergy == 0) 
                {
					child.gameObject.SetActive( false );
				} 
				else 
                {
                    child.gameObject.SetActive( true );
					string numPath = "cards/energy/energy" + shadowEnergy;
					Texture numText = (Texture)Resources.Load( numPath );
					child.renderer.material.mainTexture = numText;
				}
			}
			child = gameObject.transform.Find( "attack" );
			if ( child ) 
            {
				string numPath = "cards/numbers/" + shadowEnergy;
				Texture numText = (Texture)Resources.Load( numPath );
				child.renderer.material.mainTexture = numText;
			}
		}
		if (shadowEnergy > oldShadowEnergy)
		{
			GameModel.OnGainedShadowEnergy(this);
		}
	}

    /// <summary>
    /// Readies the card for a new turn. Heroes keep an exhausted ability; every other card also
    /// gets its ability flag back.
    /// </summary>
    public void MakeReadied() {
        SetExhausted(false);
        attackedDirectlyThisTurn = false;
        if (cardType != CardTypeEnum.Hero)
        {
            isAbilityExhausted = false;
        }
    }

    /// <summary>
    /// An exhausted card tints its front and energy icon blue-grey (80, 80, 180 out of 255). When
    /// its ability is also spent, both ability markers are hidden. Readying sets front, health,
    /// attack and energy overlays back to white.
    /// </summary>
    public void SetExhausted(bool exhausted) {
        isExhausted = exhausted;
        if ( gameObject != null ) {
            Transform child = gameObject.transform.Find( "Card Front" );
			if ( child ) {
                if (isExhausted) {
                    child.renderer.material.color = new Color(80.0f / 255.0f, 80.0f / 255.0f, 180.0f / 255.0f);
                    child = gameObject.transform.Find("ShadowEnergy");
                    if (child) {
                        child.renderer.material.color = new Color(80.0f / 255.0f, 80.0f / 255.0f, 180.0f / 255.0f);
                    }
                    if (isAbilityExhausted) // cascade
                    {
                        child = gameObject.transform.Find("AbilityExhausted");
                        if (child)
                        {
                            child.gameObject.SetActive(false);
                        }
                        child = gameObject.transform.Find("AbilityExhaustedFull");
                        if (child)
                        {
                            child.gameObject.SetActive(false);
                        }
                    }
                } else {
                    child.renderer.material.color = new Color(1.0f, 1.0f, 1.0f);
                    child = gameObject.transform.Find("health");
                    if (child) {
                        child.renderer.material.color = new Color(1.0f, 1.0f, 1.0f);
                    }
                    child = gameObject.transform.Find("attack");
                    if (child) {
                        child.renderer.material.color = new Color(1.0f, 1.0f, 1.0f);
                    }
                    child = gameObject.transform.Find("ShadowEnergy");
                    if (child) {
                        child.renderer.material.color = new Color(1.0f, 1.0f, 1.0f);
                    }
                }
			}
        }
    }

    /// <summary>
    /// The "AbilityExhaustedFull" marker follows the flag only while the card is ready; on an
    /// exhausted card the marker stays hidden whatever the flag says.
    /// </summary>
    public void SetAbilityExhausted(bool exhausted) {
        isAbilityExhausted = exhausted;
        if (gameObject != null) {
            Transform child;
            string path = "AbilityExhaustedFull";
            if (!isExhausted) {
                // Exhausting a card won't set the ability as exhausted.
                child = gameObject.transform.Find(path);
                if (child) {
                    child.gameObject.SetActive(exhausted);
                }
            }
            else {
                child = gameObject.transform.Find(path);
                if (child) {
                    child.gameObject.SetActive(false);
                }
            }
        }
    }

	/// <summary>
	/// Gives the lower-left corner of a cell in a 4×4 atlas of quarter-size cells. Row y 0.75 holds
	/// 0–3, row 0.5 holds 4–7, and row 0.25 holds 8, 9, 47 and 120. Any other value returns (0, 0).
	/// For example, 6 gives (0.5, 0.5).
	/// </summary>
	public static Vector2 GetNumberOffset(int number)
	{
		Vector2 offset = new Vector2();
		if (number == 0)
        {
            offset.x = 0.0f;
            offset.y = 0.75f;
        } else	if (number == 1)
		{
			offset.x = 0.25f;
			offset.y = 0.75f;
		} else	if (number == 2)
		{
			offset.x = 0.5f;
			offset.y = 0.75f;
		} else	if (number == 3)
		{
			offset.x = 0.75f;
			offset.y = 0.75f;
		} else	if (number == 4)
		{
			offset.x = 0.0f;
			offset.y = 0.5f;
		} else	if (number == 5)
		{
			offset.x = 0.25f;
			offset.y = 0.5f;
		} else	if (number == 6)
		{
			offset.x = 0.5f;
			offset.y = 0.5f;
		} else	if (number == 7)
		{
			offset.x = 0.75f;
			offset.y = 0.5f;
		} else	if (number == 8)
		{
			offset.x = 0.0f;
			offset.y = 0.25f;
		} else	if (number == 9)
		{
			offset.x = 0.25f;
			offset.y = 0.25f;
		} else	if (number == 47)
		{
			offset.x = 0.5f;
			offset.y = 0.25f;
        } else if (number == 120)
        {
            offset.x = 0.75f;
            offset.y = 0.25f;
        }
		return offset;
	}

	/// <summary>
	/// Rewrites the UVs of the object's quad to show a single atlas cell: vertices 2 and 3 take the
	/// cell's lower edge, vertices 0 and 1 its upper edge. For 6: uv0 (0.5, 0.75), uv1 (0.75,
	/// 0.75), uv2 (0.5, 0.5), uv3 (0.75, 0.5). The mesh needs at least four vertices, and any extra
	/// ones get (0, 0).
	/// </summary>
	public static void SetNumber( GameObject obj, int number ) 
    {
		Mesh mesh = obj.GetComponent<MeshFilter>().mesh;
		Vector3[] vertices = mesh.vertices;
		Vector2[] uv = new Vector2[vertices.Length];
		
		Vector2 offset = GetNumberOffset( number );
		uv[2] = new Vector2( offset.x, offset.y );
		uv[3] = new Vector2( offset.x + 0.25f, offset.y );
		
		uv[0] = new Vector2( offset.x, offset.y + 0.25f );
		uv[1] = new Vector2( offset.x + 0.25f, offset.y + 0.25f );
		mesh.uv = uv;
	}

    /// <summary>
    /// These overloads fill in no delay, no source, non-combat, reducible Sword damage. The default
    /// of 99 is also the amount UpdateDurability uses to remove an item.
    /// </summary>
    public void Damage(int damage = 99) {
        Damage(damage, 0, null, false, false, AttackTypeEnum.Sword);
    }
    public void Damage(int damage, float delay) {
        Damage(damage, delay, null, false, false, AttackTypeEnum.Sword);
    }
    public void Damage(int damage, float delay, ShadowEraCard source) {
        Damage(damage, delay, source, false, false, AttackTypeEnum.Sword);
    }
    public void Damage(int damage, float delay, ShadowEraCard attacker, bool isCombatDamage, bool isCantBeReduced) {
        Damage(damage, delay, attacker, isCombatDamage, isCantBeReduced, AttackTypeEnum.Sword);
    }
    /// <summary>
    /// The main damage entry. It subtracts GameModel.GetDamageReduction, floored at 0, and zeroes
    /// damage the card can't take (empty-deck damage is exempt). It records stats, pauses
    /// controllers for delay + 1 s, then applies the hit or queues it. Example: 5 damage with 2
    /// reduction becomes 3; with delay 0.5 it is queued for Update.
    /// </summary>
    public void Damage(int damage, float delay, ShadowEraCard attacker, bool isCombatDamage, bool isCantBeReduced, AttackTypeEnum damageType) {
        // Without a Gameplay there is no Update draining the queue, so damage always applies at
        // once.
        if (game == null) 
        {
            delay = 0;
        }

        if (damage > 0)
        {
            int reducedBy = GameModel.GetDamageReduction(this, damage, attacker, isCombatDamage, isCantBeReduced, damageType);
            damage -= reducedBy;
            if (damage < 0)
            {
                damage = 0;
            }
        }

        if ((damageType != AttackTypeEnum.EmptyDeck) && (!CanBeDamaged(isCantBeReduced)) && (damage > 0))
        {
            damage = 0;
        }

        // Positive damage to an ally whose health already reads 0 is dropped, so a dying ally
        // isn't processed again. An override-protected ally reading 1 still takes the hit.
        if ((damage>0) && (curHealth == 0) && (cardType == CardTypeEnum.Ally))
        {
            return;
        }

        // Amounts of 99 and 999 are left out of match stats, and so are simulated and UI-less
        // cards. The attacker's side gets the credit, or the current side when there is no
        // attacker.
        if ((!GameModel.isSimulating) && (damage != 99) && (damage != 999) && (game != null))
        {
            int side = GameModel.CurSide();
            if (attacker != null)
            {
                side = attacker.ownerSide;
            }
            Singleton<MatchStats>.Instance.DamageDealt(side, damage);
        }

        DamageInfo di = new DamageInfo();
        di.damage = damage;
        di.delay = delay;
        di.source = attacker;
        di.isCombatDamage = isCombatDamage;
        di.isCantBeReduced = isCantBeReduced;
        di.damageType = damageType;


        if (game != null)
        {
            game.PauseControllers(delay + 1.0f);
        }

        
        if (delay == 0) 
        {
            _DoDamage( di );
        } else {
            pendingDamage.Add( di );      
        }
    }

    /// <summary>
    /// Applies one hit. Negative damage heals instead. A card that is neither ally nor hero and
    /// takes positive damage is detached or destroyed, unless GameModel says it can't be destroyed
    /// and it still has durability. For allies and heroes: notify GameModel, apply the card's own
    /// reduction, cap the hit at stored health, set the new health, run the card-number triggers,
    /// and queue the number for Update.
    /// </summary>
    private void _DoDamage(DamageInfo di) {
        int damage = di.damage;
        if (damage < 0)
        {
            Heal(-damage, di.source);
            return;
        }
        if ((cardType != CardTypeEnum.Ally) && (cardType != CardTypeEnum.Hero) && (damage > 0))
        {       
            if (!GameModel.CheckCanItemBeDestroyed(this)) {
                if (durability > 0) {
		            return;
                }
            }

            // Item (weapon or armor)
            if (attachedTo != null)
            {
                attachedTo.RemoveAttachedCard(this, false);
            } else
            {
                DestroyCard();
            }
		
            return;
        }
        
        // Clearing isDying lets Update start a fresh two-second death if this hit takes health to
        // 0.
        isDying = false;
        GameModel.OnDamage(this, di);
        if (!di.isCantBeReduced && di.damageType != AttackTypeEnum.EmptyDeck)
        {
            damage -= GetDealtDamageReduction(damage, di.isCombatDamage);
        }
		// Capping at stored health limits the shown number and the triggers to health actually
		// lost; e.g. 7 damage against 3 stored counts as 3.
		if (damage > curHealthNotCapped)
		{
			damage = curHealthNotCapped; // do damage just until hp reaches 0
		}
        if (damage < 0)
        {
            damage = 0;
        }
		
        // Compares with the overridden curHealth. An ally with 5 stored health that reads 1 under
        // the shard dies to a single point, because 1 ≥ 1 sets its health to 0.
        if ( damage >= curHealth ) {
            SetHealth(0); // on the last damage dealt, hp may be != 0
        } else {
            SetHealth(curHealthNotCapped - damage); // this is essentially: curHealth = curHealth - damage
        }
        // Card-number triggers: a Crystals 56 source poisons an ally it damaged, and Crystals 57
        // hits a hero or ally source back for 1 fire damage. A hero wearing Crystals 172 armour
        // lowers an ally source's base attack by 1, not below 0. A hero wearing Crystals 177 draws
        // a card when its deck is not empty. Each needs GameModel to allow passive abilities on
        // the card concerned.
        if (damage > 0 && di.source != null && di.source.cardNumber == 56 && di.source.cardSet == CardSet.Crystals && cardType == CardTypeEnum.Ally && 
            GameModel.CheckCanUsePassiveAbilities(di.source))
        {
            Poison(di.source);
        }
        if (cardNumber == 57 && cardSet == CardSet.Crystals && damage > 0 && di.source != null && GameModel.CheckCanUsePassiveAbilities(this))
        {
            if (di.source.cardType == CardTypeEnum.Hero || di.source.cardType == CardTypeEnum.Ally)
            {
                di.source.Damage(1, 0, this, false, false, AttackTypeEnum.Fire);
            }
        }
        if (damage > 0 && cardType == CardTypeEnum.Hero && GameModel.GetArmor(this) != null &&
            GameModel.GetArmor(this).cardNumber == 172 && GameModel.GetArmor(this).cardSet == CardSet.Crystals && 
            GameModel.CheckCanUsePassiveAbilities(GameModel.GetArmor(this)) && di.source != null && di.source.cardType == CardTypeEnum.Ally)
        {
            if (di.source.baseAttack > 0)
            {
                di.source.baseAttack--;
            }
			di.source.UpdateAttack();
        }
        if (damage > 0 && cardType == CardTypeEnum.Hero && GameModel.GetArmor(this) != null &&
            GameModel.GetArmor(this).cardNumber == 177 && GameModel.GetArmor(this).cardSet == CardSet.Crystals && 
            GameModel.DeckCount(ownerSide)>0 && GameModel.CheckCanUsePassiveAbilities(GameModel.GetArmor(this)))
        {
            GameModel.Draw(ownerSide);
        }
        // An ally's attack can depend on its health, so it is recomputed after every hit.
        if (cardType == CardTypeEnum.Ally)
        {
            UpdateAttack();
        }
        showDamage.Add( damage );
        return;
    }

    /// <summary>
    /// Dead cards aren't healed. The amount is capped at missing health (max 6, stored 4, heal 5
    /// gives 2), and 0 returns early. GameModel.GetHealingReduced may then lower it. It shows a
    /// green number, recomputes attack and health, and reports the final amount and source to
    /// GameModel.
    /// </summary>
    public void Heal( int damage, ShadowEraCard source = null ) {
        if (curHealth <= 0) { return; }
        if ( curHealth + damage > maxHealth )
        {
            damage = maxHealth - curHealthNotCapped;
		}
        if ( damage == 0 ) return;

        damage = GameModel.GetHealingReduced(this, damage);
		
		SetHealth( curHealthNotCapped + damage);
        if ( gameObject != null ) {
            Vector3 lpos = gameObject.transform.position;
            if (cardType == CardTypeEnum.Hero)
            {
                lpos.x -= 9f;
                lpos.y += 1;
                lpos.z += 27f;
            } else {
                lpos.x -= 10.0f;
                lpos.y += 1.0f;
                lpos.z += 14.5f;
            }

            GameObject obj = (GameObject)GameObject.Instantiate(Resources.Load("HealNumber"));
            obj.transform.position = lpos;
            obj.transform.rotation = gameObject.transform.rotation;
            obj.transform.parent = gameObject.transform;

            SetNumber(obj, damage);
            obj.renderer.material.color = new Color(0f, 1f, 0f);

            sTween.fadeTo(obj, 2.0f, 0.0f, 0f, sTween.EasingType.linear);
            sTween.moveTo(obj, 2.0f, 0.0f, obj.transform.localPosition.x,
                    obj.transform.localPosition.y, -33f, sTween.EasingType.linear);
            sTween.scaleTo(obj, 2.0f, 0.0f, 1.5f, 1.5f, 1.5f, sTween.EasingType.linear);

            if (game != null) { game.BlockInput(2.0f); }

            GameObject.Destroy(obj, 3.0f);
        }
		UpdateAttack ();
		UpdateHealth ();
        GameModel.OnHealed( this, source, damage );
    }

    /// <summary>
    /// The turn-start tick. It clears summoning flags and deals 1 fire and then 1 poison damage. It
    /// resets the attack count, runs the script if passives are allowed and recurses into
    /// attachments. Finally it counts down stoned and frozen and marks disabled cards. Fire and
    /// poison name their source only while it is not in a graveyard.
    /// </summary>
    public void OnTurnStart() 
    {
        justSummoned = false;
        attackedDirectlyThisTurn = false;
        summonedAlready = true;
        wasDisabled = false;

        if ( isOnFire ) {
            if( fireSource != null && !GameModel.GraveyardContains( fireSource ) ) {
                Damage( 1, 0 , fireSource, false, false, AttackTypeEnum.Fire );
            } else {
                Damage( 1, 0 , null, false, false, AttackTypeEnum.Fire );
            }
        }

        if ( isPoisoned ) {
            if( poisonSource != null && !GameModel.GraveyardContains( poisonSource ) ) {
                Damage( 1, 0 , poisonSource, false, false, AttackTypeEnum.Poison );
            } else {
                Damage( 1, 0 , null, false, false, AttackTypeEnum.Poison );
            }
        }

        attackCount = 0;

        if (GameModel.CheckCanUsePassiveAbilities(this))
        {
            cardScript.OnTurnStart();
        }

        // Attachments may detach themselves in their hooks. When the count changes, the index
        // steps back one, so if the first of three removes itself, the loop next visits the card
        // that became first.
        int attachedCardsCount = attachedCards.Count;
        for (int i = 0; i < attachedCards.Count; i++) {
            attachedCards[i].OnTurnStart();
            if (attachedCards.Count != attachedCardsCount)
            {
                i--;
                attachedCardsCount = attachedCards.Count;
            }
        }

        if ( stonedCountdown > 0 ) {
            stonedCountdown--;
            if (stonedCountdown == 0)
            {
                StopEffect("Stoned");
            }
        }

        // Marks the card so OnTurnEnd counts the disable down. A disable applied after this point
        // waits for the next turn start before it begins to tick.
        if (disabledCountdown > 0 )
        {
            wasDisabled = true;
        }

        // Freeze drops by 0.5 at turn start and again at turn end. A countdown of 1 becomes 0.5 at
        // start and 0 at end, and reaching 0 removes the ice effect.
        if ( frozenCountdown > 0 ) {
            frozenCountdown -= 0.5f;
            if (frozenCountdown == 0)
            {
                StopEffect("Ice");
            }
        }
        attackBonusEndTurn = 0;
		UpdateAttack();
    }

    /// <summary>
    /// Runs the script first, then the attachments, with the same index step-back. It then counts
    /// down disable (only when wasDisabled), freeze, web and distract, removing each effect at 0.
    /// Last it clears the end-of-turn attack bonus.
    /// </summary>
    public void OnTurnEnd() 
    {
        if (GameModel.CheckCanUsePassiveAbilities(this))
        {
            cardScript.OnTurnEnd();
        }

			
        justSummoned = false;
        summonedAlready = true;

        int attachedCardsCount = attachedCards.Count;
        for (int i = 0; i < attachedCards.Count; i++) {
            attachedCards[i].OnTurnEnd();
            if (attachedCards.Count != attachedCardsCount)
            {
                i--;
                attachedCardsCount = attachedCards.Count;
            }
        }

        if ( ( disabledCountdown > 0) && wasDisabled )
        {
            disabledCountdown--;
            if (disabledCountdown == 0)
            {
                StopEffect("Disabled");
            }
        }
        if ( frozenCountdown > 0 ) {
            frozenCountdown -= 0.5f;
            if (frozenCountdown == 0)
            {
                StopEffect("Ice");
            }
        }

        if ( webbedCountdown > 0 ) {
            webbedCountdown--;
            if (webbedCountdown == 0)
            {
                StopEffect("Webs");
            }
        }
        if (distractedCountdown > 0)
        {
            distractedCountdown--;
            if (distractedCountdown == 0)
            {
                StopEffect("Distracted");
            }
        }

        attackBonusEndTurn = 0;
        UpdateAttack();
	}

    /// <summary>
    /// Records the kind of card cast in gameData: ability, item, or attachment count. Then the
    /// script's OnCast runs, and attack is recomputed for weapons, allies and the card this one is
    /// attached to.
    /// </summary>
    public void OnCast() 
    {
        GameModel.UnhighlightCards();

        if (game != null)
        {
            game.BlockInput(0.5f);
            game.HideCard();
            game.UpdateHand(true);
        }
        if (cardType == CardTypeEnum.Ability)
        {
            GameModel.gameData.abilityWasSummonedThisTurn = true;
        }
        if (cardType == CardTypeEnum.Item)
        {
            GameModel.gameData.itemWasSummonedThisTurn = true;
        }
        if (cardSubType == CardSubTypeEnum.Attachment)
        {
            GameModel.gameData.numAttachmentsSummonedThisTurn++;
        }
        cardScript.OnCast();
        if ((cardSubType == CardSubTypeEnum.Weapon) || (cardType == CardTypeEnum.Ally))
        {
            UpdateAttack();
        }
        if (attachedTo != null)
        {
            attachedTo.UpdateAttack();
        }
    }


    public void OnKilled() 
    {
        cardScript.OnKilled();
    }

    /// <summary>
    /// Armour or a weapon can't be cast while this card's hero already holds one that GameModel
    /// says can't be destroyed. Otherwise the script decides.
    /// </summary>
    public bool CanCast() 
    {
        if (cardSubType == CardSubTypeEnum.Armor)
        {
            ShadowEraCard armor = GameModel.GetArmor(GameModel.GetHero(this));
            if (armor != null && !GameModel.CheckCanItemBeDestroyed(armor))
            {
                return false;
            }
        }
        if (cardSubType == CardSubTypeEnum.Weapon)
        {
            ShadowEraCard weapon = GameModel.GetWeapon(GameModel.GetHero(this));
            if (weapon != null && !GameModel.CheckCanItemBeDestroyed(weapon))
            {
                return false;
            }
        }
        return cardScript.CanCast();
    }

    public void StartTargeting() 
    {
        cardScript.StartTargeting();
    }

    public List< ShadowEraCard > GetTargets() 
    {
        return cardScript.GetTargets();
    }

    public int NumberOfTargets() 
    {
        return cardScript.NumberOfTargets();
    }

    public virtual int NumberOfAbilityTargets()
    {
        return cardScript.NumberOfAbilityTargets();
    }

    public void SetTarget( ShadowEraCard card ) {
		cardScript.SetTarget(card);
        GameModel.OnTargeted( this, card);
    }

    public void ClearTargets() 
    {
        cardScript.ClearTargets();
    }

	public int AbilityCost()
	{
		return cardScript.AbilityCost();
	}
    /// <summary>
    /// Blocked by GameModel, by exhaustion of the card or its ability, by freeze, or by disable.
    /// Heroes, weapons, armour and usesShadowEnergy cards pay from the player hero's shadow energy;
    /// all others pay from available mana. usesDurability cards skip the cost check. For example,
    /// cost 3 with 2 energy returns false.
    /// </summary>
    public bool CanUseAbility() 
	{
        if (!GameModel.CheckCanUseAbilities(this))
        {
            return false;
        }
        if (isAbilityExhausted || isExhausted || ( frozenCountdown > 0 ) || IsDisabled() ) {
            return false;
        }

        if ((cardType == CardTypeEnum.Hero) || 
            (cardSubType ==  CardSubTypeEnum.Weapon) ||
            (cardSubType ==  CardSubTypeEnum.Armor) ||
            (usesShadowEnergy == true)			
            ){ 
			if ((GameModel.GetHero().shadowEnergy < AbilityCost()) && (usesDurability == false))
				return false;
			}
		else if (( (GameModel.availableMana) < AbilityCost()) && (usesDurability == false)) {
				return false;
		}

        return cardScript.CanUseAbility();
    }

    public List< ShadowEraCard > GetAbilityTargets()
	{
        return cardScript.GetAbilityTargets();
    }
    /// <summary>
    /// Clears highlights, blocks input for 0.5 s and refreshes both hands, marks the ability spent,
    /// then runs the script's ability.
    /// </summary>
    public void OnUseAbility() 
	{
        HighlightCard( false );
        GameModel.UnhighlightCards();
        if ( game != null ) {
            game.BlockInput( 0.5f );
			game.HideCard();
            game.UpdateHand( 0, 0.5f, true );
            game.UpdateHand( 1, 0.5f, true );
        }
        SetAbilityExhausted(true);
        cardScript.OnUseAbility();
    }

    public void OnSummoned( ShadowEraCard card ) 
    {
        if ( game != null ) {
            game.BlockInput(0.5f);
        }
        cardScript.OnSummoned( card );
    }

    public void OnAttackBy( ShadowEraCard attacker, ShadowEraCard target ) 
    {
        cardScript.OnAttackBy( attacker, target);
    }

    public void OnDamage(ShadowEraCard damagedCard, DamageInfo di) 
    {
        cardScript.OnDamage(damagedCard, di);
    }

    public bool CanAttack() 
    {
        return CanAttack(true);
    }
    /// <summary>
    /// Checks run in order: exhaustion (when it matters), the can-attack flag, freeze, distract,
    /// disable, health, then attack. A card with 0 attack can still attack only as a hero holding a
    /// weapon with positive attack and not wearing Crystals 164 armour. Attachments can veto, and
    /// so can items on both sides when GameModel lets support abilities prevent attacks. The script
    /// decides last.
    /// </summary>
    public bool CanAttack(bool exhaustedMatters) {
        if (isExhausted && exhaustedMatters) { return false; }
        if (!isCanAttack) 
        {
            return false;
        }

        if (frozenCountdown > 0 || distractedCountdown > 0 || disabledCountdown > 0) {
            return false;
        }
        if (curHealth <= 0)
        {
            return false;
        }
        if (attack <= 0)
        {
            ShadowEraCard weapon = null;
            // Check for weapon
            if (cardType == CardTypeEnum.Hero)
            {
                weapon = GameModel.GetWeapon(this);
                ShadowEraCard armor = GameModel.GetArmor(this);
                if (armor != null && armor.cardNumber == 164 && armor.cardSet == CardSet.Crystals)
                {
                    weapon = null;
                }
            }
            if (weapon == null || weapon.attack <= 0)
            {
                return false;
            }
        }

        for (int i = 0; i < attachedCards.Count; i++) {
            if (!attachedCards[i].cardScript.CanAttack( this )) 
            {
                return false;
            }
        }

        if (GameModel.CheckCanSupportAbilitiesPreventAttack(this))
        {
            for ( int i = 0; i < GameModel.ItemsCount(); i++ ) 
            {
                if ( !GameModel.GetItem( i ).cardScript.CanAttack( this ) ) 
                {
                    return false;
                }
            }

            for ( int i = 0; i < GameModel.EnemyItemsCount(); i++ ) 
            {
                if ( !GameModel.GetEnemyItem( i ).cardScript.CanAttack( this ) ) 
                {
                    return false;
                }
            }
        }

        return cardScript.CanAttack(this);
    }

    /// <summary>
    /// Any of these can veto: both heroes' scripts; this card's attachments, or for an attachment
    /// ability the attachments on its host; every other ally and every item on both sides. A
    /// non-protector ally on the side that isn't current can't be targeted while that side has
    /// protectors, unless a non-null targeter ignores protectors. The card's own script decides
    /// last.
    /// </summary>
    public bool CanBeTargetedBy(ShadowEraCard targeter) {
        if (GameModel.GetHero() != null && !GameModel.GetHero().cardScript.CanBeTargeted(this, targeter))
        {
            return false;
        }
        if (GameModel.GetEnemyHero() != null && !GameModel.GetEnemyHero().cardScript.CanBeTargeted(this, targeter))
        {
            return false;
        }

        if (!(cardType == CardTypeEnum.Ability && cardSubType == CardSubTypeEnum.Attachment))
        {
                for (int i = 0; i < attachedCards.Count; i++)
                {
                    if (!attachedCards[i].cardScript.CanBeTargeted(this, targeter))
                    {
                        return false;
                    }
                }
        } else {
            if (attachedTo != null)
            {
                for (int i = 0; i < attachedTo.attachedCards.Count; i++)
                {
                    if (!attachedTo.attachedCards[i].cardScript.CanBeTargeted(this, targeter))
                    {
                        return false;
                    }
                }
            }
        }

        for (int i = 0; i < GameModel.AlliesCount(); i++) {
            ShadowEraCard card = GameModel.GetAlly(i);
            if (( card != this ) && !card.cardScript.CanBeTargeted(this, targeter))
            {
                return false;
            }
        }
        for (int i = 0; i < GameModel.EnemyAlliesCount(); i++) {
            ShadowEraCard card = GameModel.GetEnemyAlly(i);
            if ((card != this) && !card.cardScript.CanBeTargeted(this, targeter))
            {
                return false;
            }
        }

        for ( int i = 0; i < GameModel.ItemsCount(); i++ ) 
        {
            if ( !GameModel.GetItem( i ).cardScript.CanBeTargeted( this, targeter ) ) 
            {
                return false;
            }
        }

        for ( int i = 0; i < GameModel.EnemyItemsCount(); i++ ) 
        {
            if ( !GameModel.GetEnemyItem( i ).cardScript.CanBeTargeted( this, targeter ) ) 
            {
                return false;
            }
        }

        if ((ownerSide != GameModel.CurSide()) && (cardType == CardTypeEnum.Ally) && (GameModel.EnemyProtectorCount() > 0) && !GameModel.CheckIsProtector(this) )
        {
            if (targeter == null || !targeter.IgnoresProtector())
            {
                return false;
            }
        }

        return cardScript.CanBeTargeted(this, targeter);
    }

    /// <summary>
    /// Vetoes come from both heroes, this card's attachments, every item on both sides, then the
    /// card's script. No attacker is considered at this stage.
    /// </summary>
    public bool CanBeAttacked() 
    {
        if (GameModel.GetHero() != null && !GameModel.GetHero().cardScript.CanBeAttacked(this))
        {
            return false;
        }
        if (GameModel.GetEnemyHero() != null && !GameModel.GetEnemyHero().cardScript.CanBeAttacked(this))
        {
            return false;
        }

        for (int i = 0; i < attachedCards.Count; i++) {
            if ( !attachedCards[i].cardScript.CanBeAttacked( this ) ) 
            {
                return false;
            }
        }

        for ( int i = 0; i < GameModel.ItemsCount(); i++ ) 
        {
            if ( !GameModel.GetItem( i ).cardScript.CanBeAttacked( this ) ) 
            {
                return false;
            }
        }

        for ( int i = 0; i < GameModel.EnemyItemsCount(); i++ ) 
        {
            if ( !GameModel.GetEnemyItem( i ).cardScript.CanBeAttacked( this ) ) 
            {
                return false;
            }
        }

        return cardScript.CanBeAttacked(this);
    }

    public bool CanBeAttackedBy(ShadowEraCard attacker) {
        return CanBeAttackedBy(attacker, true);
    }

    /// <summary>
    /// Adds attacker-specific rules. Stealth blocks unless the attacker ignores it, or the attacker
    /// is a hero whose weapon does. When targeting is required, the protector rule from
    /// CanBeTargetedBy applies. Then heroes, attachments, items and the script get attacker-aware
    /// vetoes.
    /// </summary>
    public bool CanBeAttackedBy(ShadowEraCard attacker, bool targetingRequired) 
    {
        if (!CanBeAttacked())
        {
            return false;
        }
        bool canIgnoreStealth = false;
        if (attacker != null)
        {
            if (attacker.IgnoresStealth()) { canIgnoreStealth = true; }
            else if (attacker.cardType == CardTypeEnum.Hero)
            {
                if (GameModel.GetWeapon(attacker) != null &&
                    GameModel.GetWeapon(attacker).IgnoresStealth())
                {
                    canIgnoreStealth = true;
                }
            }
        }

        if (GameModel.CheckHasStealth(this) && !canIgnoreStealth)
        {
            return false;
        }

        if (targetingRequired && (ownerSide != GameModel.CurSide()) && (cardType == CardTypeEnum.Ally) && (GameModel.EnemyProtectorCount() > 0) && !GameModel.CheckIsProtector(this) && !attacker.IgnoresProtector() )
        {
            // Not allowed
            return false;
        }

        if (GameModel.GetHero() != null && !GameModel.GetHero().cardScript.CanBeAttackedBy(this, attacker))
        {
            return false;
        }
        if (GameModel.GetEnemyHero() != null && !GameModel.GetEnemyHero().cardScript.CanBeAttackedBy(this, attacker))
        {
            return false;
        }

        for (int i = 0; i < attachedCards.Count; i++) {
            if (!attachedCards[i].cardScript.CanBeAttackedBy(this, attacker))
            {
                return false;
            }
        }

        for ( int i = 0; i < GameModel.ItemsCount(); i++ ) 
        {
            if ( !GameModel.GetItem( i ).cardScript.CanBeAttackedBy( this, attacker ) ) 
            {
                return false;
            }
        }

        for ( int i = 0; i < GameModel.EnemyItemsCount(); i++ ) 
        {
            if ( !GameModel.GetEnemyItem( i ).cardScript.CanBeAttackedBy( this, attacker ) ) 
            {
                return false;
            }
        }

        return cardScript.CanBeAttackedBy(this, attacker);
    }
    /// <summary>
    /// Vetoes come from both heroes, attachments and items. For damage that can't be reduced,
    /// armour items are skipped and all other items still count.
    /// </summary>
    public bool CanBeDamaged(bool isCantBeReduced = false)
    {
        if (GameModel.GetHero() != null && !GameModel.GetHero().cardScript.CanBeDamaged(this))
        {
            return false;
        }
        if (GameModel.GetEnemyHero() != null && !GameModel.GetEnemyHero().cardScript.CanBeDamaged(this))
        {
            return false;
        }

        for (int i = 0; i < attachedCards.Count; i++)
        {
            if (!attachedCards[i].cardScript.CanBeDamaged(this))
            {
                return false;
            }
        }
        if (!isCantBeReduced)
        {
            for ( int i = 0; i < GameModel.ItemsCount(); i++ ) 
            {
                if ( !GameModel.GetItem( i ).cardScript.CanBeDamaged( this ) ) 
                {
                    return false;
                }
            }

            for ( int i = 0; i < GameModel.EnemyItemsCount(); i++ ) 
            {
                if ( !GameModel.GetEnemyItem( i ).cardScript.CanBeDamaged( this ) ) 
                {
                    return false;
                }
            }
        }
        else
        {
            for (int i = 0; i < GameModel.ItemsCount(); i++)
            {
                if (GameModel.GetItem(i).cardSubType != CardSubTypeEnum.Armor && !GameModel.GetItem(i).cardScript.CanBeDamaged(this))
                {
                    return false;
                }
            }

            for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
            {
                if (GameModel.GetEnemyItem(i).cardSubType != CardSubTypeEnum.Armor && !GameModel.GetEnemyItem(i).cardScript.CanBeDamaged(this))
                {
                    return false;
                }
            }
        }
        return cardScript.CanBeDamaged(this);
    }

    public void SetCanAttack( bool canAttack ) {
        isCanAttack = canAttack;
    }

    /// <summary>
    /// Frozen, stoned or disabled cards can't defend. A card with 0 attack needs a weapon with
    /// positive attack. Then the flag, each attachment and the script decide.
    /// </summary>
    public bool CanDefend() {
        if (frozenCountdown > 0 || stonedCountdown > 0 || disabledCountdown > 0) { 
            return false; 
        }
        if ( attack <= 0 ) 
        {
            ShadowEraCard weapon = GameModel.GetWeapon( this );
            if ( weapon == null || weapon.attack <= 0 ) 
            {
                return false;
            }
        }
        if (!isCanDefend)
        {
            return false;
        }
        for (int i = 0; i < attachedCards.Count; i++) {
            if (!attachedCards[i].cardScript.CanDefend()) {
                return false;
            }
        }
        return cardScript.CanDefend();
    }

    public void SetCanDefend( bool canDefend ) {
        isCanDefend = canDefend;
    }

    public ShadowEraCard AI_PickBestTarget() 
    {
        return cardScript.AI_PickBestTarget();
    }

    public float AI_ActionScore() {
        return cardScript.AI_ActionScore();
    }

    /// <summary>
    /// Needs the card to be incapacitatable and freezable. The new countdown replaces any remaining
    /// one instead of adding to it.
    /// </summary>
    public void Freeze(float countdown) 
    {
        if (!CanBeIncapacitated())
        {
            return;
        }

        if (!CanBeFrozen())
        {
            return;
        }

        frozenCountdown = countdown;
        StartEffect("Ice");
        cardScript.OnFrozen();
    }
    /// <summary>
    /// Applies without any immunity check and replaces the remaining countdown; OnTurnStart counts
    /// it down.
    /// </summary>
    public void Stone(int countdown)
    {
        stonedCountdown = countdown;
        StartEffect("Stoned");
    }
    public void Distract(int countdown)
    {
        distractedCountdown = countdown;
        StartEffect("Distracted");
    }
    /// <summary>
    /// Needs the card to be incapacitatable and disableable. It replaces the remaining countdown,
    /// and OnTurnEnd counts it down only after a turn start has set wasDisabled.
    /// </summary>
    public void Disable(int countdown)
    {
        if (!CanBeIncapacitated())
        {
            return;
        }

        if (!CanBeDisabled())
        {
            return;
        }
        disabledCountdown = countdown;
        StartEffect("Disabled");
    }

    /// <summary>
    /// Webbing also disables for the same duration. If CanBeDisabled refuses the disable, the web
    /// countdown and effect are still applied.
    /// </summary>
    public void Web(int countdown) 
    {
        if (!CanBeIncapacitated())
        {
            return;
        }

        Disable(countdown);

        webbedCountdown = countdown;
        StartEffect("Webs");
    }

    /// <summary>
    /// The source is updated even when the card is already burning, so the latest source gets
    /// credit. The effect starts only once.
    /// </summary>
    public void SetOnFire(ShadowEraCard source)
    {
        if (!GameModel.CheckCanBeAblazed(this))
        {
            return;
        }
        fireSource = source;
        if (isOnFire) { return; }
        isOnFire = true;
        StartEffect("Flames");
    }

    /// <summary>
    /// Same pattern as fire: the latest source is stored, but the flag and effect are set only
    /// once; the card script's CanBePoisoned decides.
    /// </summary>
    public void Poison(ShadowEraCard source) {
        if (!cardScript.CanBePoisoned()) {
            return;
        }
        poisonSource = source;
        if ( isPoisoned ) { return; }
        isPoisoned = true;
        StartEffect("Poison");
    }

    /// <summary>
    /// Adds bonuses from attachments recursively, each seeing the damage plus what earlier ones
    /// added, then the script's bonus for the original damage. Example: dmg 2, first attachment +1,
    /// second sees 3 and adds 2, script +1, total 4. Returns 0 when the checked card can't gain
    /// bonuses.
    /// </summary>
    public int GetAttackDamageIncrease( ShadowEraCard check, int dmg ) {
        if (!check.canGainBonus)
        {
            return 0;
        }
        int ttl = 0;
        for ( int i = 0; i < attachedCards.Count; i++ ) 
        {
            ttl += attachedCards[i].GetAttackDamageIncrease( check, ( dmg + ttl ) );
        }

        return ttl + cardScript.GetAttackDamageIncrease( check, dmg );
    }

    public int GetAttackDamageReduction( ShadowEraCard check, int dmg ) {
        int ttl = 0;
        for ( int i = 0; i < attachedCards.Count; i++ ) 
        {
            ttl += attachedCards[i].GetAttackDamageReduction( check, ( dmg + ttl ) );
        }

        return cardScript.GetAttackDamageReduction( check, dmg );
    }

    public int GetDefendDamageIncrease( ShadowEraCard check, int dmg ) {
        if (!check.canGainBonus)
        {
            return 0;
        }
        int ttl = 0;
        for ( int i = 0; i < attachedCards.Count; i++ ) 
        {
            ttl += attachedCards[i].GetDefendDamageIncrease( check, ( dmg + ttl ) );
        }

        return cardScript.GetDefendDamageIncrease( check, dmg );
    }

    public int GetDefendDamageReduction( ShadowEraCard check, int dmg ) {
        int ttl = 0;
        for ( int i = 0; i < attachedCards.Count; i++ ) 
        {
            ttl += attachedCards[i].GetDefendDamageReduction( check, ( dmg + ttl ) );
        }

        return cardScript.GetDefendDamageReduction( check, dmg );
    }

    public void OnSpecialCase() 
    {
        cardScript.OnSpecialCase();
    }

    public void WeaponKilledAlly( bool opposingAlly )
    {
        cardScript.WeaponKilledAlly( opposingAlly );
    }
    public void ChangeControl(ShadowEraCard card)
    {
        cardScript.ChangeControl(card);
    }
    /// <summary>
    /// The first result that is not None wins, in this order: the player hero's script, the enemy
    /// hero's script, the card's own script, then each item from GameModel.GetItem. None means the
    /// original attack type stays.
    /// </summary>
    public AttackTypeEnum GetAttackTypeChange( ShadowEraCard card ) {
        AttackTypeEnum temp = AttackTypeEnum.None;
        if ( GameModel.GetHero() != null)
        {
            temp = GameModel.GetHero().cardScript.GetAttackTypeChange(card);
        }
        if ( temp == AttackTypeEnum.None && GameModel.GetEnemyHero() != null)
        {
            temp = GameModel.GetEnemyHero().cardScript.GetAttackTypeChange(card);
        }
        if(temp == AttackTypeEnum.None ){
            temp = card.cardScript.GetAttackTypeChange(card);
        }
		if(temp != AttackTypeEnum.None){
			return temp;
		}
        if (temp == AttackTypeEnum.None)
        {
			// not self case
            for (int i = 0; i < GameModel.ItemsCount(); i++)
            {
                ShadowEraCard checkCard = GameModel.GetItem(i);
                temp = checkCard.cardScript.GetAttackTypeChange(card);
				if (temp != AttackTypeEnum.None) {return temp;}
            }
        }
        return AttackTypeEnum.None;
    }

    /// <summary>
    /// Rebuilds attack from scratch. A card in hand snaps back to its printed attack. On the board,
    /// attack is base plus the end-turn bonus plus changes from: itself, its attachments, each hero
    /// other than itself and that hero's attachments, and every other ally and item on both sides.
    /// The result is kept within 0..GetMaxAttack. Example: base 3, bonus 1, hero +2, enemy ally −4
    /// gives 2; without canGainBonus, 3 − 4 gives 0.
    /// </summary>
    public void UpdateAttack() 
    {
        if (GameModel.HandContains(this))
        {
            if (attack != originalAttack)
            {
                baseAttack = originalAttack;
                attack = originalAttack;
                SetAttack(attack);
            }
            // If card is in hand Continue using the original data
            return;
        }
        int newAttack = baseAttack;

        int attackAddition = 0;
        attackAddition = attackBonusEndTurn;

        if (!canGainBonus && attackAddition > 0)
        {
            attackAddition = 0;
        }

        newAttack += attackAddition;  // now attackAddition equal to (canGainBonus==true)?(attackAddition):(0).

        // The attack type is re-derived on every recompute, so an effect that no longer applies
        // returns the card to originalAttackType.
        AttackTypeEnum typeCheck = GetAttackTypeChange(this);

        if (typeCheck != AttackTypeEnum.None)
        {
            attackType = typeCheck;
        }
        else
        {
            attackType = originalAttackType;
        }

        attackAddition = GetAttackValueChange(this);
        if (!canGainBonus && attackAddition > 0)
        {
            attackAddition = 0;
        }
        newAttack += attackAddition;

        for (int i = 0; i < attachedCards.Count; i++)
        {
            attackAddition = attachedCards[i].GetAttackValueChange(this);
            if (!canGainBonus && attackAddition > 0)
            {
                attackAddition = 0;
            }
            newAttack += attackAddition;
        }
        ShadowEraCard hero = GameModel.GetHero();
        if (hero != null && hero != this)
        {
            attackAddition = hero.GetAttackValueChange(this);
            if (!canGainBonus && attackAddition > 0)
            {
                attackAddition = 0;
            }
            newAttack += attackAddition;

            for (int i = 0; i < hero.attachedCards.Count; i++)
            {
                attackAddition = hero.attachedCards[i].GetAttackValueChange(this);
                if (!canGainBonus && attackAddition > 0)
                {
                    attackAddition = 0;
                }
                newAttack += attackAddition;
            }
        }
        hero = GameModel.GetEnemyHero();

        if (hero != null && hero != this)
        {
            attackAddition = hero.GetAttackValueChange(this);
            if (!canGainBonus && attackAddition > 0)
            {
                attackAddition = 0;
            }
            newAttack += attackAddition;
            for (int i = 0; i < hero.attachedCards.Count; i++)
            {
                attackAddition = hero.attachedCards[i].GetAttackValueChange(this);
                if (!canGainBonus && attackAddition > 0)
                {
                    attackAddition = 0;
                }
                newAttack += attackAddition;
            }
        }

            for (int i = 0; i < GameModel.AlliesCount(); i++)
            {
                hero = GameModel.GetAlly(i);
                if (hero != this)
                {
                    attackAddition = hero.GetAttackValueChange(this);
                    if (!canGainBonus && attackAddition > 0)
                    {
                        attackAddition = 0;
                    }
                    newAttack += attackAddition;
                }
            }

            for (int i = 0; i < GameModel.EnemyAlliesCount(); i++)
            {
                hero = GameModel.GetEnemyAlly(i);
                if (hero != this)
                {
                    attackAddition = hero.GetAttackValueChange(this);
                    if (!canGainBonus && attackAddition > 0)
                    {
                        attackAddition = 0;
                    }
                    newAttack += attackAddition;
                }
            }
            for (int i = 0; i < GameModel.ItemsCount(); i++)
            {
                hero = GameModel.GetItem(i);
                if (hero != this)
                {
                    attackAddition = hero.GetAttackValueChange(this);
                    if (!canGainBonus && attackAddition > 0)
                    {
                        attackAddition = 0;
                    }
                    newAttack += attackAddition;
                }
            }

            for (int i = 0; i < GameModel.EnemyItemsCount(); i++)
            {
                hero = GameModel.GetEnemyItem(i);
                if (hero != this)
                {
                    attackAddition = hero.GetAttackValueChange(this);
                    if (!canGainBonus && attackAddition > 0)
                    {
                        attackAddition = 0;
                    }
                    newAttack += attackAddition;
                }
            }
        

        if ( newAttack < 0 ) newAttack = 0;


        int maxAttack = GameModel.GetMaxAttack(this);
        if ( newAttack > maxAttack )
            newAttack = maxAttack;

        SetAttack( newAttack );
    }

    /// <summary>
    /// Uses the current stored health as the old value, so any change made by the recompute shows
    /// as a floating number.
    /// </summary>
    public void UpdateHealth() 
    {
        UpdateHealth(curHealthNotCapped);
    }

    /// <summary>
    /// Rebuilds max health from base plus the same sources UpdateAttack consults, keeping missing
    /// health fixed (buf = max − stored). Example: max 5 with 3 stored gives buf 2; a +2 aura makes
    /// max 7 and stored 5, and losing it goes back to 5 and 3. Dead cards are skipped and hand
    /// cards get their base back. Floating numbers then compare against oldHealth.
    /// </summary>
    public void UpdateHealth(int oldHealth)
    {
        if (curHealth <= 0)
        {
            return;
        }
        if (GameModel.HandContains(this))
        {
            if (curHealth != baseHealth)
            {
                curHealth = baseHealth;
                maxHealth = baseHealth;
                SetHealth(curHealthNotCapped);
            }
            // If card is in hand Continue using the original data
            return;
        }
		int buf = maxHealth - curHealthNotCapped;
        int newMaxHealth = baseHealth;

        int health = 0;

        health = GetHealthValueChange( this );

        newMaxHealth += health;

        for (int i = 0; i < attachedCards.Count; i++) {
            health = attachedCards[i].GetHealthValueChange( this );
            newMaxHealth += health;
        }
        ShadowEraCard hero = GameModel.GetHero();
        if (hero != null && hero != this) {
            health = hero.GetHealthValueChange( this );
            newMaxHealth += health;

            for ( int i = 0; i < hero.attachedCards.Count; i++ ) 
            {
                health = hero.attachedCards[ i ].GetHealthValueChange( this );
                newMaxHealth += health;
            }
        }
        hero = GameModel.GetEnemyHero();

        if (hero != null && hero != this) {
            health = hero.GetHealthValueChange( this );
            newMaxHealth += health;
            for ( int i = 0; i < hero.attachedCards.Count; i++ ) 
            {
                health = hero.attachedCards[ i ].GetHealthValueChange( this );
                newMaxHealth += health;
            }
        }

        
        for ( int i = 0; i < GameModel.AlliesCount(); i++ ) {
            hero = GameModel.GetAlly( i );
            if ( hero != this ) {
                health = hero.GetHealthValueChange( this );
                newMaxHealth += health;
            }
        }

        for ( int i = 0; i < GameModel.EnemyAlliesCount(); i++ ) {
            hero = GameModel.GetEnemyAlly( i );
            if ( hero != this ) {
                health = hero.GetHealthValueChange( this );
                newMaxHealth += health;
            }
        }
        for ( int i = 0; i < GameModel.ItemsCount(); i++ ) {
            hero = GameModel.GetItem( i );
            if ( hero != this ) {
                health = hero.GetHealthValueChange( this );
                newMaxHealth += health;
            }
        }

        for ( int i = 0; i < GameModel.EnemyItemsCount(); i++ ) {
            hero = GameModel.GetEnemyItem( i );
            if ( hero != this ) {
                health = hero.GetHealthValueChange( this );
                newMaxHealth += health;
            }
        }

        
		// If lost auras push max below the missing health, current health hits 0 here and the next
		// Update starts the death.
		curHealth = newMaxHealth - buf;
		maxHealth = newMaxHealth;

        if ( curHealth < 0 ) curHealth = 0;

        int maxHealth2 = GameModel.GetMaxHealth(this);
        if ( curHealth > maxHealth2 ) 
        {
            curHealth = maxHealth2;
            maxHealth = maxHealth2;
        }
        SetHealth(curHealthNotCapped);

        // Numbers appear only for cards outside graveyard and hand. A gain shows one green number;
        // a loss shows the ones digit and, from 10 up, the tens digit. These last 1 s and block
        // input 1 s, half as long as the numbers from _DoDamage.
        if (( !GameModel.GraveyardContains( this )) && ( !GameModel.HandContains( this ))) {
            if ( oldHealth < curHealthNotCapped ) {
                int heal = curHealthNotCapped - oldHealth;
                if ( gameObject != null ) {
                    Vector3 lpos = gameObject.transform.position;
					if (cardType == CardTypeEnum.Hero)
		            {
						lpos.x -= 9;
						lpos.y += 1;
						lpos.z += 27f;
					} else {
						lpos.x -= 10.0f;
						lpos.y += 1.0f;
						lpos.z += 14.5f;
					}

                    GameObject obj = (GameObject)GameObject.Instantiate( Resources.Load( "HealNumber" ) );
                    obj.transform.position = lpos;
                    obj.transform.rotation = gameObject.transform.rotation;
                    obj.transform.parent = gameObject.transform;

                    SetNumber( obj, heal );
                    obj.renderer.material.color = new Color(0f, 1f, 0f);
                    
                    sTween.fadeTo( obj, 1.0f, 0.0f, 0f, sTween.EasingType.linear );
                    sTween.moveTo( obj, 1.0f, 0.0f, obj.transform.localPosition.x,
                            obj.transform.localPosition.y, -33f, sTween.EasingType.linear );
                    sTween.scaleTo( obj, 1.0f, 0.0f, 1.5f, 1.5f, 1.5f, sTween.EasingType.linear );
					
                    if ( game != null ) {
                        game.BlockInput(1.0f);
                    }
                    GameObject.Destroy(obj, 2.0f);
                }
            } else if ( oldHealth > curHealthNotCapped ) {
                int dmg = oldHealth - curHealthNotCapped;
                if ( gameObject != null ) {
                    Vector3 lpos = gameObject.transform.position;
                    if ((cardType == CardTypeEnum.Hero) && (gameObject.transform.parent == null))
                    {
                        //Special Hero Transform
                        lpos.x -= 21f;
                        lpos.y += 1;
                        lpos.z += 27f;
                    } else {
                        lpos.x -= 10.0f;
                        lpos.y += 1.0f;
                        lpos.z += 14.5f;
                    }

                    GameObject obj = (GameObject)GameObject.Instantiate( Resources.Load( "HealNumber" ) );
                    obj.transform.position = lpos;
                    obj.transform.rotation = gameObject.transform.rotation;
                    obj.transform.parent = gameObject.transform;

                    SetNumber( obj, dmg % 10 );
                    obj.renderer.material.color = new Color( 1, 0, 0 );

                    sTween.fadeTo( obj, 1.0f, 0.0f, 0f, sTween.EasingType.linear );
                    sTween.moveTo( obj, 1.0f, 0.0f, obj.transform.localPosition.x,
                            obj.transform.localPosition.y, -33f, sTween.EasingType.linear );
                    sTween.scaleTo( obj, 1.0f, 0.0f, 1.5f, 1.5f, 1.5f, sTween.EasingType.linear );
					
                    if ( game != null ) {
                        game.BlockInput(1.0f);
                    }
                    GameObject.Destroy(obj, 2.0f);
                    
                    if ( dmg >= 10 ) {
                        if ((cardType == CardTypeEnum.Hero) && (gameObject.transform.parent == null))
                        {
                            lpos.x += 18;
                        } else {
                            lpos.x += 8;
                        }
                        obj = (GameObject)GameObject.Instantiate( Resources.Load( "HealNumber" ) );
                        obj.transform.position = lpos;
                        obj.transform.rotation = gameObject.transform.rotation;
                        obj.transform.parent = gameObject.transform;

                        SetNumber( obj, dmg / 10 );
                        obj.renderer.material.color = new Color( 1, 0, 0 );
                        sTween.fadeTo( obj, 1.0f, 0.0f, 0f, sTween.EasingType.linear );
                        sTween.moveTo( obj, 1.0f, 0.0f, obj.transform.localPosition.x,
                                obj.transform.localPosition.y, -33f, sTween.EasingType.linear );
                        sTween.scaleTo( obj, 1.0f, 0.0f, 1.5f, 1.5f, 1.5f, sTween.EasingType.linear );
                        if ( game != null ) {
                            game.BlockInput(1.0f);
                        }
                        GameObject.Destroy(obj, 2.0f);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Starts at 1 and adds extras from its own script, its attachments, both heroes, and every
    /// other ally and item; the total is floored at 0. Example: extras of +1 and −3 give 1 + 1 − 3
    /// = −1, so 0. Heroes' attachments are not consulted here.
    /// </summary>
    public int GetDurabilityLoss() 
    {
        int lossAmt = 1;

        lossAmt += cardScript.GetExtraDurabilityLoss( this );
        for ( int i = 0; i < attachedCards.Count; i++ ) 
        {
            lossAmt += attachedCards[i].cardScript.GetExtraDurabilityLoss( this );
        }

        ShadowEraCard hero = GameModel.GetHero();
        if ( hero != null && hero != this ) {
            lossAmt += hero.cardScript.GetExtraDurabilityLoss( this );
        }

        hero = GameModel.GetEnemyHero();
        if ( hero != null && hero != this ) {
            lossAmt += hero.cardScript.GetExtraDurabilityLoss( this );
        }

        for ( int i = 0; i < GameModel.AlliesCount(); i++ ) 
        {
            hero = GameModel.GetAlly( i );
            if ( hero != this ) {
                lossAmt += hero.cardScript.GetExtraDurabilityLoss( this );
            }
        }

        for ( int i = 0; i < GameModel.EnemyAlliesCount(); i++ ) 
        {
            hero = GameModel.GetEnemyAlly( i );
            if ( hero != this ) {
                lossAmt += hero.cardScript.GetExtraDurabilityLoss( this );
            }
        }

        for ( int i = 0; i < GameModel.ItemsCount(); i++ ) 
        {
            hero = GameModel.GetItem( i );
            if ( hero != this ) {
                lossAmt += hero.cardScript.GetExtraDurabilityLoss( this );
            }
        }

        for ( int i = 0; i < GameModel.EnemyItemsCount(); i++ ) 
        {
            hero = GameModel.GetEnemyItem( i );
            if ( hero != this ) {
                lossAmt += hero.cardScript.GetExtraDurabilityLoss( this );
            }
        }

        if (lossAmt < 0)
        {
            lossAmt = 0;
        }
        return lossAmt;
    }

    public int GetAttackValueChange(ShadowEraCard card) 
    {
        return cardScript.GetAttackValueChange( card );
    }

    public int GetDefenseValueChange(ShadowEraCard card) 
    {
        return cardScript.GetDefenseValueChange( card );
    }

    public int GetHealthValueChange(ShadowEraCard card) 
    {
        return cardScript.GetHealthValueChange( card );
    }

    /// <summary>
    /// True for any active status countdown, for fire, poison or crippled, or when wasDisabled is
    /// still set from the last turn start.
    /// </summary>
    public bool HasNegativeEffects()
    {
        if ( ( disabledCountdown > 0 ) || ( frozenCountdown > 0 ) || ( stonedCountdown > 0 ) || ( distractedCountdown > 0 )) {
            return true;
        }
			if ( ( isOnFire ) || ( isPoisoned ) || ( isCrippled )) {
            return true;
        }
        if (wasDisabled)
        {
            return true;
        }
        return false;
    }

    /// <summary>
    /// Clears every status flag and countdown along with its visual, then activates the action
    /// state with the second argument set to true.
    /// </summary>
    public void RemoveNegativeEffects() 
    {
        if (gameObject != null)
        {
            StopEffect("Ice");
            StopEffect("Flames");
            StopEffect("Webs");
            StopEffect("Poison");
            StopEffect("sfx/CursePriest");
            StopEffect("Stoned");
            StopEffect("Distracted");
        }

        if (wasDisabled) { wasDisabled = false; }
        disabledCountdown = 0;
        frozenCountdown = 0;
        webbedCountdown = 0;
        stonedCountdown = 0;
        distractedCountdown = 0;
        isOnFire = false;
        isPoisoned = false;
        isCrippled = false;

        GameModel.GameStateActivate( GameState.GameStateType.action, true );
    }

    /// <summary>
    /// Readies a freshly summoned card once. The card must not yet be marked summoned and must
    /// still be just summoned; it must not have attacked directly or spent its ability; and
    /// GameModel must allow passives and haste for it. Returns whether the card was readied.
    /// </summary>
    public bool BenefitFromHaste( int duration = 0 ) 
    {
        if (summonedAlready)
        {
            return false;
        }
        if (!justSummoned)
        {
            return false;
        }
        if (attackedDirectlyThisTurn)
        {
            return false;
        }
        if (isAbilityExhausted)
        {
            return false;
        }
        if (!GameModel.CheckCanUsePassiveAbilities(this))
        {
            return false;
        }
        if (!GameModel.CheckCanUseHaste(this))
        {
            return false;
        }
        SetExhausted(false);
        return true;
    }

    /// <summary>
    /// Returns 0 when GameModel blocks this card's passive abilities; otherwise the script gives
    /// the reduction applied in _DoDamage.
    /// </summary>
    public int GetDealtDamageReduction(int damage, bool isCombatDamage)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(this))
        {
            return 0;
        }
        return cardScript.GetDealtDamageReduction( damage, isCombatDamage );
    }

    /// <summary>
    /// Same passive gate as above; the script's answer is passed through unchanged.
    /// </summary>
    public int GetDamageReduction(ShadowEraCard check, int damage, ShadowEraCard attacker, bool isCombatDamage, AttackTypeEnum damageType)
    {
        if (!GameModel.CheckCanUsePassiveAbilities(this))
        {
            return 0;
        }
        return cardScript.GetDamageReduction( check, damage, attacker, isCombatDamage, damageType );
    }

    public bool CanBeIncapacitated()
    {
        return cardScript.CanBeIncapacitated();
    }

    public bool IgnoresStealth()
    {
        return cardScript.IgnoresStealth();
    }

    public bool IgnoresProtector()
    {
        return cardScript.IgnoresProtector();
    }

    public bool IsCardNumber(int checkNumber, CardSet checkSet) 
    {
        if ((cardNumber == checkNumber) && (cardSet == checkSet)) { return true; }
        return false;
    }

    public bool CanBeFrozen()
    {
        return cardScript.CanBeFrozen();
    }


    public bool CanBeDisabled()
    {
        return cardScript.CanBeDisabled();
    }

    /// <summary>
    /// Disabled while disabledCountdown runs, or by an attached Crystals 111 when the card can be
    /// disabled and incapacitated and isn't immune to enemy attachments.
    /// </summary>
    public bool IsDisabled()
    {
        if (disabledCountdown > 0) { return true; }
        for (int i = 0; i < attachedCards.Count; i++)
        {
            ShadowEraCard card = attachedCards[i];
            if (card.IsCardNumber(111, CardSet.Crystals) && CanBeDisabled() && CanBeIncapacitated() &&
                !GameModel.CheckImmuneToEnemyAttachments(this))
            {
                return true;
            }
        }
        return false;
    }

    public bool CanBeCanceled()
    {
        return cardScript.CanBeCanceled();
    }

    /// <summary>
    /// Keeps the Stealth and Disabled visuals in step with GameModel.CheckHasStealth and the same
    /// disable rule as IsDisabled. StartEffect never adds a second copy, so calling this repeatedly
    /// is harmless.
    /// </summary>
    public void UpdateEffects()
    {
        bool hasStealth = false;
        if (GameModel.CheckHasStealth(this))
        {
            hasStealth = true;
        }
        if (!hasStealth)
        {
            StopEffect("Stealth");

        }
        else if (hasStealth)
        {
            StartEffect("Stealth");
        }


        bool isDisabled = false;

        if (disabledCountdown > 0) {
            isDisabled = true;
        }

        if (!GameModel.CheckImmuneToEnemyAttachments(this))
        {
            for (int i = 0; i < attachedCards.Count; i++)
            {
                if (attachedCards[i].IsCardNumber(111, CardSet.Crystals) && CanBeDisabled() && CanBeIncapacitated())
                {
                    isDisabled = true;
                }
            }
        }

        if (!isDisabled)
        {
            StopEffect("Disabled");
        }
        else if (isDisabled)
        {
            StartEffect("Disabled");
        }
    }

    public void GainHealth(int amount) {
        GainHealth(amount, null);
    }

    /// <summary>
    /// Changes base, max and current health by the same amount. It is refused when the card is dead
    /// or when queued damage already reaches its health. Example: base 3, max 3, stored 2, +2 gives
    /// 5, 5 and 4. A negative amount is reported to GameModel as HealthReduction damage; a positive
    /// one calls the script's OnHealthGain.
    /// </summary>
    public void GainHealth(int amount, ShadowEraCard source) {
        if (curHealth <= 0) { return; }

        int damageCheck = 0;
        for ( int i = 0; i < pendingDamage.Count; i++ ) 
        {
            damageCheck += pendingDamage[i].damage;
        }
        if (damageCheck >= curHealth) 
        {
            return;
        }


        int oldHealth = curHealthNotCapped;
		baseHealth = baseHealth + amount;
		maxHealth = maxHealth + amount;
		curHealth = curHealthNotCapped + amount;

        if (curHealthNotCapped > maxHealth)
        {
			curHealth = maxHealth;
			
		}

        if (curHealth < 0) 
        {
            curHealth = 0;
        }
        

        UpdateHealth(oldHealth);

        if (amount < 0)
        {
            DamageInfo di = new DamageInfo();
            di.damage = -amount;
            di.damageType = AttackTypeEnum.HealthReduction;
            di.isCantBeReduced = false;
            di.isCombatDamage = false;
            di.source = source;
            GameModel.OnDamage(this, di);
        }
        if (amount > 0)
        {
            cardScript.OnHealthGain();
        }
    }

    /// <summary>
    /// A positive gain is ignored when the card can't gain bonuses, and base attack never drops
    /// below 0. Attack is recomputed before the script hears of a gain.
    /// </summary>
    public void GainBaseAttack(int amount) 
    {
        if (!canGainBonus && amount > 0) { return; }
        baseAttack = baseAttack + amount;
        if (baseAttack < 0) { baseAttack = 0; }
        UpdateAttack();
        if (amount > 0)
        {
            cardScript.OnBaseAttackGain();
        }
    }

    /// <summary>
    /// AddHand comes first, so the UpdateAttack and UpdateHealth calls inside the reset see the
    /// card in hand and restore its printed values. Detaching passes dontKill as true.
    /// </summary>
    public void ReturnToHand(bool returnToOwner)
    {
        if (returnToOwner)
        {
            ownerSide = originalOwner;
        }
        GameModel.AddHand(this);
        if (attachedTo != null)
        {
            attachedTo.RemoveAttachedCard(this, true);
        }
        ResetCard();
    }

    /// <summary>
    /// Counts attachments, leaving out Crystals 118 and 126; e.g. three attachments including one
    /// 118 count as 2.
    /// </summary>
    public int AttachedCardsCount()
    {
        int attCards = attachedCards.Count;
        for (int i = 0; i < attachedCards.Count; i++)
        {
            if (attachedCards[i].IsCardNumber(118, CardSet.Crystals)) { attCards--; }
            if (attachedCards[i].IsCardNumber(126, CardSet.Crystals)) { attCards--; }
        }
        return attCards;
    }

    /// <summary>
    /// Returns the override when one is set. Otherwise it packs this card's number and set through
    /// CardNumberInfo and looks up the static name.
    /// </summary>
    public string GetCardName()
    {
        if (cardName != string.Empty)
        {
            return cardName;
        }
        CardNumberInfo cardInfo = new CardNumberInfo(this);
        return GetCardName(cardInfo.cardNumberAndSet);
    }

    /// <summary>
    /// Uses the CardsEnum member name, lower-cased, with underscores turned into spaces and
    /// title-cased by en-US rules; e.g. a member A_B gives "A B". A value that has no member comes
    /// out as its digits.
    /// </summary>
    public static string GetCardName(int cardNumberAndSet)
    {
        if (cardNumberAndSet > 10200 && cardNumberAndSet <= 10220) cardNumberAndSet -= 10200;   // Prophecies' alternate art heroes, as SetCard reads them
        string returnName = ((CardsEnum)cardNumberAndSet).ToString().ToLower();

        returnName = returnName.Replace('_', ' ');
        System.Globalization.TextInfo ti = new System.Globalization.CultureInfo("en-US", false).TextInfo;
        return ti.ToTitleCase(returnName);
    }
    /// <summary>
    /// Sets the given colour on every CardOutline under the card object; nothing happens when there
    /// is no object.
    /// </summary>
    public void SetHighlightColor(string color)
    {
        if ( gameObject == null ) return;
        CardOutline[] contorns = gameObject.GetComponentsInChildren<CardOutline>( );
        for ( int i = 0; i < contorns.Length; i++ ) 
        {
            contorns[i].SetColor( color );
        }
    }
}
