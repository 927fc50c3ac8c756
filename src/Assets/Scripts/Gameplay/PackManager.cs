/*
 * Runs a shop screen that lays out purchasable packs as card objects in a grid of three rows by
 * four columns, and draws paging, description and buy controls with Unity's immediate-mode GUI.
 * The constructor starts a coroutine that fetches the pack list from the server, parses it into
 * PackageDeck entries and then draws page 0. DrawCards rebuilds the card objects for the active
 * filter: boosters and decks use fixed card numbers, while the other filters page through
 * filteredListPack. A release in OnMouseUp tweens a card to a display spot and sets blockedInput,
 * which hides paging and lets DrawBuyButtons show that card's description and price; the next
 * release sends the card back. Purchases go through GameManager.PurchasePack and redraw the page
 * through OnOK.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;

public class PackManager {
    /// <summary>
    /// Selects which layout DrawCards builds; in FilterListPack only sleeves and playmats pick
    /// entries out of listPack.
    /// </summary>
    public enum PackFilter { all, boosters, decks, sleeves, playmats }
    /// <summary>
    /// Page size, matching the 3 by 4 grid of loops in DrawCards.
    /// </summary>
    private const int MAX_CARD_PER_PAGE = 12;
    
    public PackFilter packFilter = PackFilter.all;
    private GameObject gameObject;
    /// <summary>
    /// Card currently lifted to the display spot by OnMouseUp; DrawBuyButtons reads its card number
    /// to choose the description and price.
    /// </summary>
    private GameObject clickedLastCard;
    private List<GameObject> cards = new List<GameObject>();
    private List<int> buttonIndex = new List<int>();
    /// <summary>
    /// World position the lifted card came from, used to tween it back; DrawBuyButtons stays hidden
    /// while the card sits there.
    /// </summary>
    private Vector3 firstPosition = new Vector3(0, 0, 0);
    public int currentPage;
    private int maxPage;
    /// <summary>
    /// True while a card is on display: OnGUI then skips paging, and OnMouseUp treats the next
    /// release as a request to return the card. DrawCards, OnOK, OnBuy and Play(false) reset it.
    /// </summary>
    private bool blockedInput;
    private bool isDrugged;
    /// <summary>
    /// Every pack parsed from the server reply in GetPackInDB.
    /// </summary>
    public List<PackageDeck> listPack = new List<PackageDeck>();
    /// <summary>
    /// Subset of listPack for the current filter, rebuilt by FilterListPack; DrawCards pages
    /// through it and DrawBuyButtons looks up loaded packs in it.
    /// </summary>
    public List<PackageDeck> filteredListPack = new List<PackageDeck>();

    public PackManager(GameObject _gameObject) {
        gameObject = _gameObject;
        currentPage = 0;
        // PackManager is a plain class with no StartCoroutine of its own, so the download runs on
        // the Merchant instance, and cards appear only when it finishes.
        Merchant.Instance.StartCoroutine(GetPackInDB());
    }
    public void DrawCards(int indexPage) {
        // Destroys the previous card objects first so a redraw does not stack new cards over old
        // ones.
        for (int i = 0; i < cards.Count; i++) {
            UnityEngine.Object.Destroy(cards[i]);
        }
        cards.Clear();
        buttonIndex.Clear();

        // Refreshes filteredListPack so the paged branch reflects the current packFilter.
        FilterListPack();
        if (packFilter == PackFilter.boosters) {
            // Booster numbers run from 501 up to but not including IndexEnd: 501 to 503 with
            // Shattered Fates enabled, or 501 and 502 without. posX keeps the row centred: x = 40,
            // 0, -40 for three packs, or 20, -20 for two.
            int index = 501;
            int IndexEnd = 504;
            float posX = 40;
            if (!BuildConfig.enableShatteredFates)
            {
                IndexEnd = 503;
                posX = 20;
            }
            Debug.Log("Packs: " + GameManager.unopenedCOTC + "," + GameManager.unopenedDP + "," + GameManager.unopenedSF);
            // Only the first row is ever filled because at most three boosters exist, so j values
            // 0, 1 and 2 line up with 501, 502 and 503.
            for (int i = 1; i <= 3; i++) {
                for (int j = 0; j <= 3; j++) {
                    if (index < IndexEnd) {
                        GameObject card = (GameObject)GameObject.Instantiate(Resources.Load("BasicCard"));
                        BasicCard cardScript = card.GetComponent<BasicCard> ();
                        card.gameObject.transform.localScale = new Vector3(1f, 1f, 1.3f);
                        if (index == 501) {
                            card.gameObject.transform.position = new Vector3 (posX, 80, -15);
                        } else if (index == 502) {
                            card.gameObject.transform.position = new Vector3 (posX-40, 80, -15);
                        } else if (index == 503) {
                            card.gameObject.transform.position = new Vector3 (posX-80, 80, -15);
                        }
                        cardScript = card.GetComponent<BasicCard> ();
                        cardScript.SetCard(index);
                        cardScript.SetManager (this.gameObject);
                        cards.Add (card);

                        // A count badge is drawn on a booster only when the player has unopened
                        // packs of that set.
                        if (j == 0 && GameManager.unopenedCOTC > 0)
                        {
                            DeckBuilder.DrawNumberOfCard (card, GameManager.unopenedCOTC,true);
                        }
                        if (j == 1 && GameManager.unopenedDP > 0)
                        {
                            DeckBuilder.DrawNumberOfCard (card, GameManager.unopenedDP,true);
                        }
                        if (j == 2 && GameManager.unopenedSF > 0)
                        {
                            DeckBuilder.DrawNumberOfCard (card, GameManager.unopenedSF,true);
                        }

                        index++;
                    }
                }
            }
        } else if (packFilter == PackFilter.decks) {
            // Fixed deck numbers 504 to 514 give eleven cards, so the last of the twelve grid
            // slots stays empty.
            int index = 504;
            int IndexEnd = 515;
            for (int i = 1; i <= 3; i++)
            {
                for (int j = 0; j <= 3; j++)
                {
                    if (index < IndexEnd)
                    {
                        int packetWidth = 0;
                        GameObject card = (GameObject)GameObject.Instantiate(Resources.Load("BasicCard"));
                        BasicCard cardScript = card.GetComponent<BasicCard> ();
                        // packetWidth is 0, so x = 60 - j*40 gives columns 60, 20, -20, -60 and z
                        // = -130 + i*60 gives rows -70, -10, 50.
                        card.gameObject.transform.position = new Vector3 (60 - j * 40 - packetWidth * 2, 1 - packetWidth * 1, -130 + i * 60 - packetWidth * 2);
                        cardScript = card.GetComponent<BasicCard> ();
                        cardScript.SetCard (index);
                        cardScript.SetManager (this.gameObject);
                        cards.Add (card);
                        index++;
                    }
                }
            }
        } else {
            // Slice of filteredListPack for the page; page 1 starts at index 12. The grid has
            // twelve slots, so at most twelve cards are created per page, and a short last page
            // leaves slots empty.
            int firstIndex = (indexPage * MAX_CARD_PER_PAGE);
            int lastIndex = (firstIndex + MAX_CARD_PER_PAGE) <= filteredListPack.Count ? (firstIndex + MAX_CARD_PER_PAGE) + 1 : filteredListPack.Count;
            for (int i = 1; i <= 3; i++)
            {
                for (int j = 0; j <= 3; j++)
                {
                    if (firstIndex < lastIndex)
                    {
                        int packetWidth = 0;
                        GameObject card = (GameObject) GameObject.Instantiate(Resources.Load("BasicCard"));
                        BasicCard cardScript = card.GetComponent<BasicCard> ();
                        card.gameObject.transform.position = new Vector3(60 - j * 40 - packetWidth * 2, 1 - packetWidth * 1, -130 + i * 60 - packetWidth * 2);
                        cardScript = card.GetComponent<BasicCard> ();
                        // Loaded packs use their server id (600 plus the parsed number) and image
                        // name instead of a fixed card number.
                        cardScript.SetCard(filteredListPack[firstIndex].id, filteredListPack[firstIndex].image);
                        cardScript.SetManager(this.gameObject);
                        cards.Add(card);
                        firstIndex++;
                    }
                }
            }
        }
        // Any card that was on display has just been destroyed, so input is unlocked.
        blockedInput = false;
    }

    /// <summary>
    /// Draws a number object as a child of the card, offset toward its corner at half scale;
    /// numbers of 10 or more are skipped.
    /// </summary>
    private void DrawNumberOfCard(GameObject card, int number)
    {
        if (number >= 10)
            return;

        Vector3 pos = card.transform.position;
        pos.x -= 14;
        pos.y += 1;
        pos.z -= 21;

        GameObject numberGO = (GameObject)GameObject.Instantiate(Resources.Load("HealNumber"), pos, card.transform.rotation);
        numberGO.transform.parent = card.transform;
        numberGO.transform.localScale = new Vector3(0.5f, 1, 0.5f);
        ShadowEraCard.SetNumber(numberGO, number);
    }

    private void DrawButtons() {
        int size = GameManager.GetGUIScale();
        // Paging arrows are tall strips 45 scaled pixels in from each screen side, 25 wide and 300
        // high, centred vertically.
        Rect leftButtonRect = new Rect(45 * size, Screen.height/2 - 150 * size, 25 * size, 300 * size); 
        Rect rightButtonRect = new Rect(Screen.width - 45*size - 25*size, Screen.height/2 - 150 * size, 25 * size, 300 * size);
        // At screen widths of 480 or 960 the strip height becomes 480*size minus half the screen
        // height minus 150*size, and both strips are recentred vertically.
        if (Screen.width == 480 || Screen.width == 960) {
            leftButtonRect.height = 480 * size - Screen.height/2 - 150 * size;
            leftButtonRect.y = (Screen.height - leftButtonRect.height) / 2;
            rightButtonRect.height = leftButtonRect.height;
            rightButtonRect.y = leftButtonRect.y;
        }

        GUIStyle invisibleStyle = new GUIStyle();
        invisibleStyle.stretchHeight = true;
        invisibleStyle.stretchWidth = true;

        // The crystal shop button appears only on the first booster page while the crystal menu is
        // not already open.
        if (!Merchant.showingBuyCrystals && currentPage == 0 && packFilter == PackFilter.boosters) {
            GameManager.GetNewGUISkin();
            if (GUI.Button(new Rect(Screen.width/2 - 100 * size, Screen.height - 90 * size, 200 * size, 40 * size), "get more crystals"))
                Merchant.showingBuyCrystals = true;
        }

        // Boosters and decks fit on one page, so they get no paging arrows.
        if (packFilter == PackFilter.decks || packFilter == PackFilter.boosters)
            return;
        // Index of the last page: 24 packs gives 24/12 - 1 = 1, 25 packs gives 2, and an empty
        // list gives -1, which shows no arrows.
        maxPage = (filteredListPack.Count % MAX_CARD_PER_PAGE == 0 ? (filteredListPack.Count / MAX_CARD_PER_PAGE) - 1 : (filteredListPack.Count / MAX_CARD_PER_PAGE));
        // Page 0 shows only the right arrow, middle pages show both, and the last page shows only
        // the left. Each arrow is ignored while a card is on display, and a click redraws the new
        // page.
        if (currentPage == 0 && maxPage >= 1) {
            GUIStyle rightButtonStyle = "button_box_arial";
            if (GUI.Button(rightButtonRect, ">", rightButtonStyle) && !blockedInput) {
                currentPage++;
                DrawCards(currentPage);
            }
        } else if (currentPage < maxPage && currentPage > 0) {
            GUIStyle leftButtonStyle = "button_box_arial";
            if (GUI.Button(leftButtonRect, "<", leftButtonStyle) && !blockedInput) {
                currentPage--;
                DrawCards(currentPage);
            }
            GUIStyle rightButtonStyle = "button_box_arial";
            if (GUI.Button(rightButtonRect, ">", rightButtonStyle) && !blockedInput) {
                currentPage++;
                DrawCards(currentPage);
            }
        }
        else if (currentPage == maxPage && currentPage > 0) {
            GUIStyle leftButtonStyle = "button_box_arial";
            if (GUI.Button(leftButtonRect, "<", leftButtonStyle) && !blockedInput) {
                currentPage--;
                DrawCards(currentPage);
            }
        }
    }

    private void DrawBuyButtons() {
        int size = GameManager.GetGUIScale();

        // The panel appears only after the lifted card has finished its tween and left its grid
        // spot, so it stays hidden while the card moves out and after it returns.
        if (blockedInput && clickedLastCard != null && !sTween.IsMoving(clickedLastCard) && clickedLastCard.transform.position != firstPosition) {
            float cardSize = 34.0f;
            Vector3 buttonPos = clickedLastCard.transform.position;
            // Shifts half a card width left so the panel starts at the card's left edge; only the
            // screen x is used, and the panel spans from there to the right edge of the screen.
            buttonPos.x -= cardSize / 2.0f;
            Vector3 buttonPos2 = Camera.main.WorldToScreenPoint(buttonPos);
            Rect buttonRect = new Rect(buttonPos2.x, 0, Screen.width - buttonPos2.x, Screen.height);

            int cardTemplate = clickedLastCard.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
            string description = string.Empty;
            // The default price of 100 applies to every fixed pack that sets no other; a booster
            // becomes free, labelled OPEN, when the player has unopened packs of its set, and 514
            // costs 1000.
            int price = 100;
            if (cardTemplate == 501) {
                description = "CALL OF THE CRYSTALS\n15 Card Booster Pack\n\nIncludes:\n1 hero\n10 common cards\n3 uncommon cards\n1 rare or epic card\n\n1 in 5 chance of a premium foil card";
                if (GameManager.unopenedCOTC > 0)
                    price = 0;
            } else if (cardTemplate == 502) {
                description = "DARK PROPHECIES\n15 Card Booster Pack\n\nIncludes:\n1 alternate art hero\n10 common cards\n3 uncommon cards\n1 rare or epic card\n\n1 in 5 chance of a premium foil card";
                if (GameManager.unopenedDP > 0)
                    price = 0;
            } else if (cardTemplate == 503) {
                description = "SHATTERED FATES\n15 Card Booster Pack\n\nTake part in the SF beta by adding any SF card to your deck.\nCards you buy will update automatically as the set is finished."; 
                if (GameManager.unopenedSF > 0)
                    price = 0;
            } else if (cardTemplate == 504) {
                description = "Human Warrior Deck\n(Pre-constructed)\n\nIncludes:\n2 Human Warrior Heroes\n40 other cards to create a balanced Human Warrior deck!";
            } else if (cardTemplate == 505) {
                description = "Human Hunter Deck\n(Pre-constructed)\n\nIncludes:\n2 Human Hunter Heroes\n40 other cards to create a balanced Human Hunter deck!";
            } else if (cardTemplate == 506) {
                description = "Human Mage Deck\n(Pre-constructed)\n\nIncludes:\n2 Human Mage Heroes\n40 other cards to create a balanced Human Mage deck!";
            } else if (cardTemplate == 507) {
                description = "Human Priest Deck\n(Pre-constructed)\n\nIncludes:\n2 Human Priest Heroes\n40 other cards to create a balanced Human Priest deck!";
            } else if (cardTemplate == 508) {
                description = "Human Rogue Deck\n(Pre-constructed)\n\nIncludes:\n2 Human Rogue Heroes\n40 other cards to create a balanced Human Rogue deck!";
            } else if (cardTemplate == 509) {
                description = "Shadow Warrior Deck\n(Pre-constructed)\n\nIncludes:\n2 Shadow Warrior Heroes\n40 other cards to create a balanced Shadow Warrior deck!";
            } else if (cardTemplate == 510) {
                description = "Shadow Hunter Deck\n(Pre-constructed)\n\nIncludes:\n2 Shadow Hunter Heroes\n40 other cards to create a balanced Shadow Hunter deck!";
            } else if (cardTemplate == 511) {
                description = "Shadow Mage Deck\n(Pre-constructed)\n\nIncludes:\n2 Shadow Mage Heroes\n40 other cards to create a balanced Shadow Mage deck!";
            } else if (cardTemplate == 512) { 
                description = "Shadow Valnotec Deck\n(Pre-constructed)\n\nIncludes:\n2 Shadow Valnotec Heroes\n40 other cards to create a balanced Shadow Valnotec deck!";
            } else if (cardTemplate == 513) {
                description = "Shadow Elemental Deck\n(Pre-constructed)\n\nIncludes:\n2 Shadow Elemental Heroes\n40 other cards to create a balanced Shadow Elemental deck!";
            } else if (cardTemplate == 514) {
                description = "Crystals Anthology\n2 Pre-constructed Decks with cards from Call of the Crystals and Dark Prophecies\n\nIncludes:\n2 Legendary Heroes: Loest (Human Mage) and Rothem (Shadow Warrior)\n4 exclusive alternate art cards\n14 exclusive foil cards\n80 cards in total";
                price = 1000;
            } else {
                //look at loaded packs for description and price
                for (int i = 0; i < filteredListPack.Count; i++)
                {
                    // Server entries supply their own description and price; if no id matches, the
                    // description stays empty and the price stays 100.
                    if (filteredListPack [i].id == cardTemplate)
                    {
                        description = filteredListPack [i].description;
                        price = filteredListPack [i].price;
                        break;
                    }
                }
            }

            GUILayout.BeginArea(buttonRect);
            GUILayout.FlexibleSpace ();
            GUILayout.BeginVertical ();
            // The shared skin alignment is saved and restored around each control so the change
            // does not carry over to other GUI drawn with the same skin.
            TextAnchor oldAlignment = GUI.skin.box.alignment;
            GUI.skin.box.alignment = TextAnchor.MiddleCenter;
            GUILayout.Box (description);
            GUI.skin.box.alignment = oldAlignment;
            // Negative space pulls the buy button up toward the description box.
            GUILayout.Space (-25.0f);
            GUILayout.BeginHorizontal ();
            GUILayout.FlexibleSpace ();
            oldAlignment = GUI.skin.button.alignment;
            GUI.skin.button.alignment = TextAnchor.MiddleCenter;
            string text = "BUY - " + price + "   ";
            if(price==0) text = "OPEN";
            // Clicks are ignored while the crystal menu is open or a server request is in
            // progress. With too few crystals the crystal menu opens instead; otherwise OnOK is
            // passed as the callback for the purchase.
            if (!Merchant.showingBuyCrystals && GUILayout.Button (text, "red") && !GameManager.isServerProcessing) {
                if(GameManager.GetPlayerShadowCrystals() < price){
                    //show the get more crystals menu
                    Merchant.showingBuyCrystals = true;
                } else {
                    GameManager.PurchasePack(cardTemplate, new GameManager.CallbackFunction(OnOK));
                }
            }
            if(price>0){
                // Places the crystal icon from an empty layout rect taken right after the button,
                // shifted back over the button; GUI scales other than 1, 2 and 4 draw no icon.
                Rect buttonRect2 = GUILayoutUtility.GetRect (0, 0);
                buttonRect2.x -= 49 * size;
                buttonRect2.y += 14 * size;
                buttonRect2.width = 16 * size;
                buttonRect2.height = 16 * size;
                if (size == 1) {
                    GUI.DrawTexture(buttonRect2, Merchant.Instance.shadowCrystalTexture16);
                } else if (size == 2) {
                    GUI.DrawTexture(buttonRect2, Merchant.Instance.shadowCrystalTexture32);
                } else if (size == 4) {
                    GUI.DrawTexture(buttonRect2, Merchant.Instance.shadowCrystalTexture64);
                }
            }
            GUI.skin.button.alignment = oldAlignment;
            GUILayout.FlexibleSpace ();
            GUILayout.EndHorizontal ();
            GUILayout.EndVertical ();
            GUILayout.FlexibleSpace ();
            GUILayout.EndArea (); 
        }
    }

    /// <summary>
    /// Unlocks input and rebuilds the current page, which also destroys the lifted card.
    /// </summary>
    public void OnBuy() {
        blockedInput = false;
        DrawCards(currentPage);
    }

    public void OnOK() {
        blockedInput = false;
        DrawCards(currentPage);
    }

    public void OnGUI() {
        // Skins
        GameManager.GetGUISkin(); 
        // Paging and the crystal shop button are hidden while a card is on display.
        if (!blockedInput) {
            DrawButtons();
        }

        // Buy Button
        DrawBuyButtons();
    }

    public void OnMouseEnter(GameObject card) {

    }
    
    public void OnMouseOver(GameObject card) {
        
    }

    public void OnMouseDown(GameObject card) {
        
    }
    
    public void OnMouseDrag(GameObject card) {
    }
    
    /// <summary>
    /// Handles a release as a two-step toggle. With input free, card 500 opens the crystal menu,
    /// and any other card that is not moving is tweened over 0.5 seconds to the show position with
    /// x set to -20. With a card on display, the next release unparents it and tweens it back to
    /// firstPosition, once its first tween has finished.
    /// </summary>
    public void OnMouseUp(GameObject card) {
		Debug.Log ("OnMouseUp " + card.name);
        if (!blockedInput && !isDrugged && !Merchant.showingBuyCrystals) {

            if (!sTween.IsMoving(card)) {
                int cardTemplate = card.gameObject.GetComponent<BasicCard>().cardNumberAndSet;
                if (cardTemplate == 500) {
                    Merchant.showingBuyCrystals = true;
                } else {
                    firstPosition = card.transform.position;
                    // Parenting to the main camera keeps the card in place relative to the view
                    // while it is displayed.
                    card.transform.parent = Camera.main.transform;
                    Vector3 cardShowPos = CameraControl.GetShowCardPos(null);
                    cardShowPos.x = -20;
                    sTween.moveTo (card, 0.5f, 0.0f, cardShowPos);
                    blockedInput = true;
                    clickedLastCard = card;
                }
            }
        } 
        else if (blockedInput) {
            if (!sTween.IsMoving(clickedLastCard)) {
                clickedLastCard.transform.parent = null;
                sTween.moveTo (clickedLastCard, 0.5f, 0.0f, firstPosition);
                blockedInput = false;
            }
        } else if (!blockedInput && isDrugged) {
            sTween.moveTo (clickedLastCard, 0.5f, 0.0f, firstPosition);
        }
        // isDrugged is cleared after every release, whichever branch ran.
        isDrugged = false;
    }

    public void OnSwipeLeft (float y) {
    }

    public void OnSwipeRight (float y) {
    }

    /// <summary>
    /// True rebuilds the current page; false destroys the card objects and unlocks input, leaving
    /// currentPage unchanged.
    /// </summary>
    public void Play(bool isPlay) {

        if (isPlay) {
            DrawCards(currentPage);
        } else if (!isPlay) {
            for (int i = 0; i < cards.Count; i++) {
                UnityEngine.Object.Destroy(cards[i]);
            }
            cards.Clear();
            blockedInput = false;
        }
    }

    private void SetListPack(string str) {
    }

    /// <summary>
    /// Posts the field packs=db to iap.php, waits for the reply and reads it from
    /// GameManager.Instance.postMessage after URL-unescaping.
    /// </summary>
    IEnumerator GetPackInDB() {
        string formData = "packs=db\n";

        yield return GameManager.Instance.StartCoroutine(GameManager.Instance.DoPost("iap.php", formData));

        string message = WWW.UnEscapeURL(GameManager.Instance.postMessage);

        Debug.Log ("*** Get All Packs");
        Debug.Log ("DB: " + message);

        listPack.Clear();
        // A reply without a ';' separator run leaves listPack empty. Split with a char array
        // splits on each '#', and RemoveEmptyEntries drops the empty pieces between the marks, so
        // each record is the text between runs of '#'.
        if (message.IndexOf(";;;") != -1) {
            string[] decksStr = message.Split("###".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
            for (int i = 0; i < decksStr.Length; i++) {
                PackageDeck pack = new PackageDeck(decksStr[i]);
                listPack.Add (pack);
            }
        }

        // Draws page 0 once the list is ready, whatever page currentPage holds.
        FilterListPack();
        DrawCards(0);
    }

    private void FilterListPack()
    {
        filteredListPack.Clear ();
        for(int i=0;i<listPack.Count;i++)
        {
            // Sleeves are packs whose image name starts with back, playmats those starting with
            // playmat; the other filters leave the list empty.
            if(packFilter == PackFilter.sleeves && listPack[i].image.StartsWith("back"))
            {
                filteredListPack.Add(listPack[i]);
            }
            else if(packFilter == PackFilter.playmats && listPack[i].image.StartsWith("playmat"))
            {
                filteredListPack.Add(listPack[i]);
            }
        }
    }

    /// <summary>
    /// One pack record parsed from the server reply.
    /// </summary>
    public class PackageDeck {
        public int id;
        public int price;
        public string title;
        public string image;
        public string description;

        #region Constructor
        public PackageDeck(string data) {
            if (data != string.Empty) {
                // Splits on each ';' with empty pieces dropped, giving id, description, image and
                // price in that order. For example 3;;;Blue sleeve;;;back_blue;;;200 yields id 603
                // and price 200. A parse error is logged, and fields not yet set keep their
                // defaults.
                string[] tempStr = data.Split(";;;".ToCharArray(), System.StringSplitOptions.RemoveEmptyEntries);
                {
                    try {
                        id = 600 + int.Parse(tempStr [0]);
                        description = separateCharacters (tempStr [1]);
                        image = tempStr [2];
                        price = int.Parse(tempStr [3]);
                    }
                    catch (Exception e) {
                        Debug.LogError ("ERROR: File PackManager - Class PackageDeck -\n" + e.Message);
                    }
                }

            }
        }
        #endregion

        /// <summary>
        /// Turns each literal backslash-n pair in the server text into a real line break for
        /// display.
        /// </summary>
        private string separateCharacters(string strDes) {
            string output = strDes.Replace("\\n", "\n");
            return output;
        }
    }

}
