/*
 * Holds one player's side of a match: the hero card, one list per card zone (allies, items,
 * resources, hand, removed, deck, graveyard, orphaned cards) and a few settings. The copy
 * constructor builds an independent snapshot. It does this by creating a new ShadowEraCard from
 * each card in the source.
 */
using System;
using System.Collections.Generic;

[System.Serializable]
    public class PlayerModel
    {
		public ShadowEraCard hero;
        public List<ShadowEraCard> allies = new List<ShadowEraCard>();
		public List<ShadowEraCard> items = new List<ShadowEraCard>();
		public List<ShadowEraCard> resources = new List<ShadowEraCard>();
		public List<ShadowEraCard> hand = new List<ShadowEraCard>();
		public List<ShadowEraCard> removed = new List<ShadowEraCard>();
		public List<ShadowEraCard> deck = new List<ShadowEraCard>();
		public List<ShadowEraCard> graveyard = new List<ShadowEraCard>();
        public List<ShadowEraCard> orphanedCards = new List<ShadowEraCard>();
        /// <summary>
        /// Default hand limit for a new player.
        /// </summary>
        public int maxHandSize = 7;
        public int cardBack = 0;
        public bool canViewTopCard = false;

        public PlayerModel()
        {
        }

        /// <summary>
        /// Copies every zone list except orphanedCards by building new card objects in the same
        /// order. Fields not assigned here keep their initializer values.
        /// </summary>
        public PlayerModel(PlayerModel copy)
        {
            maxHandSize = copy.maxHandSize;
            canViewTopCard = copy.canViewTopCard;
            // A copy of a player without a hero keeps a null hero.
            if (copy.hero != null){
                hero = new ShadowEraCard(copy.hero);
            }
            for (int i = 0; i < copy.allies.Count; i++) {
                allies.Add(new ShadowEraCard(copy.allies[i]));
            }
			for (int i = 0; i < copy.items.Count; i++) {
                items.Add(new ShadowEraCard(copy.items[i]));
            }
			for (int i = 0; i < copy.resources.Count; i++) {
                resources.Add(new ShadowEraCard(copy.resources[i]));
            }
			for (int i = 0; i < copy.hand.Count; i++) {
                hand.Add(new ShadowEraCard(copy.hand[i]));
            }
			for (int i = 0; i < copy.deck.Count; i++) {
                deck.Add(new ShadowEraCard(copy.deck[i]));
            }
			for (int i = 0; i < copy.graveyard.Count; i++) {
                graveyard.Add(new ShadowEraCard(copy.graveyard[i]));
            }
			for (int i = 0; i < copy.removed.Count; i++) {
                removed.Add(new ShadowEraCard(copy.removed[i]));
            }
        }
    }
