/*
 * Card view that builds a card's look from a packed card number and passes input events on to a
 * manager object. SetCard and SetInfo derive texture names from the card set, number and alt/foil
 * flags. They register those names with the DelayedLoadTexture on the "Card Front" child, or load
 * store art directly, and then show attack, health, durability or energy on child quads. The
 * second SetCard overload loads an image by name from asset bundles or Resources. Mouse, press and
 * hover callbacks are ignored during a button tap or press countdown and are otherwise relayed to
 * manager with SendMessage.
 */
using UnityEngine;

public class BasicCard : MonoBehaviour
{
    /// <summary>
    /// Packed identifier given to ShadowEraCard; also used in the object name.
    /// </summary>
    public int cardNumberAndSet;
    /// <summary>
    /// Receives relayed input by SendMessage; when it is null, events are dropped.
    /// </summary>
    public GameObject manager;
    public Vector3 lastPos = Vector3.zero;
    DelayedLoadTexture delayedLoadTextureScript;

    /// <summary>
    /// Caches the DelayedLoadTexture on the Card Front child; SetInfo calls this again if it has
    /// not run yet.
    /// </summary>
    public void Awake()
    {
        Transform card_front = transform.Find("Card Front");
        delayedLoadTextureScript = card_front.GetComponent<DelayedLoadTexture>();
    }

    void OnMouseDown()
    {
        // A tap that counts as a button press, or any press while the countdown is above zero,
        // does not reach the manager.
        if (GameManager.Instance.IsButtonTap(GameManager.lastMousePos) || GameManager.buttonPressCountdown > 0.0)
        {
            return;
        }

        if (manager)
        {
            // Uses the default SendMessage option, which reports an error if manager has no
            // OnMouseDown handler.
            manager.SendMessage("OnMouseDown", gameObject);
        }
    }

    /// <summary>
    /// Maps press and release to the mouse handlers, which check the tap guard again themselves.
    /// </summary>
    void OnPress(bool isPressed)
    {
        if (GameManager.Instance.IsButtonTap(GameManager.lastMousePos) || GameManager.buttonPressCountdown > 0.0)
        {
            return;
        }

        if (isPressed)
        {
            OnMouseDown();
        }
        else
        {
            OnMouseUp();
        }
    }

    void OnHover(bool isOver)
    {
        if (isOver)
        {
            OnMouseOver();
        }
        else
        {
            if (manager)
            {
                // Only the leave event uses DontRequireReceiver, so managers without OnMouseOut
                // cause no error.
                manager.SendMessage("OnMouseOut", gameObject, SendMessageOptions.DontRequireReceiver);
            }
        }
    }

    void OnMouseDrag()
    {
        // Drag is forwarded only to managers named DraftMode or DraftPickMode, compared
        // case-insensitively.
        if (manager != null && (manager.name.ToUpper() == "DRAFTMODE" || manager.name.ToUpper() == "DRAFTPICKMODE"))
        {
            manager.SendMessage("OnMouseDrag", gameObject);
        }
    }

    void OnMouseUp()
    {
        if (GameManager.Instance.IsButtonTap(GameManager.lastMousePos) || GameManager.buttonPressCountdown > 0.0)
        {
            return;
        }

        if (manager)
        {
            manager.SendMessage("OnMouseUp", gameObject);
        }
    }

    void OnMouseOver()
    {
        if (manager)
        {
            manager.SendMessage("OnMouseOver", gameObject);
        }
    }

    void OnMouseEnter()
    {
        if (manager)
        {
            manager.SendMessage("OnMouseEnter", gameObject);
        }
    }

    public void SetManager(GameObject mgr)
    {
        manager = mgr;
    }

    public void SetCard(int theCardNumberAndSet)
    {
        cardNumberAndSet = theCardNumberAndSet;
        name = "Card " + cardNumberAndSet;

        // Builds the card data from the packed number with a second argument of 0, then renders
        // it.
        ShadowEraCard card = new ShadowEraCard(theCardNumberAndSet, 0);

        SetInfo(card);
    }

    public void SetInfo(ShadowEraCard card)
    {
        // SetInfo can run before Awake, for example right after instantiation, so the texture
        // script is fetched on demand.
        if (delayedLoadTextureScript == null)
        {
            Awake();
        }

        // Number overlays and foil start hidden; later steps switch on only the ones that apply.
        Transform atkTrans = transform.Find("attack");
        atkTrans.gameObject.SetActive(false);
        Transform healthTrans = transform.Find("health");
        healthTrans.gameObject.SetActive(false);
        Transform card_front_trans = transform.Find("Card Front");
        Transform foilTrans = transform.Find("Foil");
        Transform card_back_trans = transform.Find("Card Back");
        foilTrans.gameObject.SetActive(false);

        string altGID = "";
        // Alt art adds a "b" suffix to every texture name built below.
        if ((card.cardFlag & CardFlag.Alt) == CardFlag.Alt)
            altGID = "b";

        delayedLoadTextureScript.ResetTextures();

        // Non-foil path: the name is a set prefix plus the number padded to three digits; for
        // example, Shadows card 7 with alt art gives "se007b".
        if (card_front_trans && (card.cardFlag & CardFlag.Foil) != CardFlag.Foil)
        {
            Texture funcTexture = null;
            string card_url;

            if (card.cardSet == CardSet.Sleeves)
            {
                card_url = string.Format("back{0:000}" + altGID, card.cardNumber);
            }
            else if (card.cardSet == CardSet.Playmat)
            {
                card_url = string.Format("playmat{0:000}" + altGID, card.cardNumber);
            }
            else if(card.cardSet == CardSet.Shadows)
            {
                card_url = string.Format("se{0:000}" + altGID, card.cardNumber);
            }
            else if (card.cardSet == CardSet.Fates)
            {
                card_url = string.Format("sf{0:000}" + altGID, card.cardNumber);
            }
            else
            {
                card_url = string.Format("ex{0:000}" + altGID, card.cardNumber);
            }
            // Numbers 0 and -1 show the card back material, numbers below 500 have their art
            // loaded later by name, and 500 and above are store items.
            if (card.cardNumber == -1 || card.cardNumber == 0)
            {   // back
                card_front_trans.renderer.sharedMaterial = card_back_trans.renderer.sharedMaterial;
            }
            else if (card.cardNumber < 500)
            {
                delayedLoadTextureScript.RegisterTexture(card_front_trans.gameObject, card_url);
            }
            else if (card.cardNumber >= 500)
            { //store  
                // Store items use the pack material and a texture from Resources: 500 is crystals
                // and 501 to 503 are packs. Higher numbers are decks counted from 503; for
                // example, 505 loads "cards/sedeck02". The early return skips scaling and stat
                // overlays.
                card_front_trans.renderer.material =
                    (Material)Resources.Load("cards/sepack_mat", typeof(Material));
                if(card.cardNumber == 500)
                {
                    card_url = "cards/crystals";
                }
                else if (card.cardNumber == 501)
                {
                    card_url = "cards/sepack";
                }
                else if (card.cardNumber == 502)
                {
                    card_url = "cards/sepack2";
                }
                else if (card.cardNumber == 503)
                {
                    card_url = "cards/sfpack";
                }
                else
                {
                    card_url = string.Format("cards/sedeck{0:00}", (card.cardNumber - 503));
                }
                funcTexture = (Texture)Resources.Load(card_url);
                card_front_trans.renderer.material.mainTexture = funcTexture;
                return;
            }
        }
        // Foil path: the card art gets an "f" suffix and the Foil child gets a mask with "fm"; for
        // example, Fates card 12 gives "sf012f" and "sf012fm".
        if ((card.cardFlag & CardFlag.Foil) == CardFlag.Foil && foilTrans)
        {
            foilTrans.gameObject.SetActive(true);
            string card_url;
            string card_url_foilmask;
            if (card.cardSet == CardSet.Shadows)
            {
                card_url = string.Format("se{0:000}" + altGID + "f", card.cardNumber);
                card_url_foilmask = string.Format("se{0:000}" + altGID + "fm", card.cardNumber);
            }
            else if(card.cardSet == CardSet.Fates)
            {
                card_url = string.Format("sf{0:000}" + altGID + "f", card.cardNumber);
                card_url_foilmask = string.Format("sf{0:000}" + altGID + "fm", card.cardNumber);
            }
            else
            {
                card_url = string.Format("ex{0:000}" + altGID + "f", card.cardNumber);
                card_url_foilmask = string.Format("ex{0:000}" + altGID + "fm", card.cardNumber);
            }

            delayedLoadTextureScript.RegisterTexture(card_front_trans.gameObject, card_url);

            delayedLoadTextureScript.RegisterMask(foilTrans.gameObject, card_url_foilmask);
        }
        // Playmats are squashed to 0.42 on z. Other cards reset to unit scale, except in the
        // DailyReward scene, which keeps its own scale.
        if (card.cardSet == CardSet.Playmat)
        {
            gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 0.42f);
        }
        else if (Application.loadedLevelName != "DailyReward")
        {
            gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }

        // Sleeves and playmats carry no number overlays.
        if (card.cardSet == CardSet.Sleeves || card.cardSet == CardSet.Playmat) return;

		// Overlay textures are loaded from cards/numbers by value; for example, health 4 loads
		// "cards/numbers/4".
		if(card.cardType == CardTypeEnum.Special || card.cardType == CardTypeEnum.Ally)
		{
			healthTrans.gameObject.SetActive(true);
			string healthTextName = "cards/numbers/" + card.curHealth;
			Texture healthTexture = (Texture)Resources.Load(healthTextName);
			healthTrans.gameObject.renderer.material.mainTexture = healthTexture;
		}

        // Attack is shown for allies and weapons.
        if (card.cardType == CardTypeEnum.Ally || card.cardSubType == CardSubTypeEnum.Weapon)
        {
            atkTrans.gameObject.SetActive(true);
			string atkTextName = "cards/numbers/" + card.attack;
			Texture atkTexture = (Texture)Resources.Load(atkTextName);
			atkTrans.gameObject.renderer.material.mainTexture = atkTexture;
		}		
        if (card.cardSubType == CardSubTypeEnum.Weapon)
        {
			// A weapon durability of 40 or more is left hidden.
			if(card.durability < 40)
			{
				healthTrans.gameObject.SetActive(true);
				string durabilityTextName = "cards/numbers/" + card.durability;
				Texture durabilityTexture = (Texture)Resources.Load(durabilityTextName);
				healthTrans.gameObject.renderer.material.mainTexture = durabilityTexture;
			}
		}else if (card.cardSubType == CardSubTypeEnum.Armor)
		{
            // Armor reuses the attack slot for durability and the health slot for defense.
            atkTrans.gameObject.SetActive(true);
			string atkTextName = "cards/numbers/" + card.durability;
			Texture atkTexture = (Texture)Resources.Load(atkTextName);
			atkTrans.gameObject.renderer.material.mainTexture = atkTexture;
			
			healthTrans.gameObject.SetActive(true);
			string healthTextName =  "cards/numbers/" + card.defense;
			Texture healthTexture = (Texture)Resources.Load(healthTextName);
			healthTrans.gameObject.renderer.material.mainTexture = healthTexture;
		}
        else if (card.usesDurability || card.IsCardNumber(139, CardSet.Fates))
        {
            // Other cards show durability in the health slot when they use it, and Fates card 139
            // always does.
            healthTrans.gameObject.SetActive(true);
            string durabilityTextName = "cards/numbers/" + card.durability;
            Texture durabilityTexture = (Texture)Resources.Load(durabilityTextName);
			healthTrans.gameObject.renderer.material.mainTexture = durabilityTexture;
        }

        //hien thi gia tien
		if(card.cardType == CardTypeEnum.Special)
		{
			// Specials with zero shadow energy stop here; otherwise the attack slot shows an
			// energy icon, replacing any number set there.
			if(card.shadowEnergy == 0) return;
			
			atkTrans.gameObject.SetActive(true);
			string energyTextName = "cards/energy/energy"+ card.shadowEnergy;
			Texture energyTexture = (Texture)Resources.Load(energyTextName);
			atkTrans.gameObject.renderer.material.mainTexture = energyTexture;
		}

    }

    //set card with card ID =cardNo and ulr(or file name) = image_url
    public void SetCard(int cardNo, string image_url)
    {
        // Unlike SetInfo, this overload never touches DelayedLoadTexture and shows no stat
        // overlays.
        cardNumberAndSet = cardNo;
        name = "Card " + cardNo;

        Transform atkTrans     = transform.Find("attack");
        Transform healthTrans  = transform.Find("health");
        Transform foilTrans    = transform.Find("Foil");
        Transform card_front_trans   = transform.Find("Card Front");
        Transform card_back_trans = transform.Find("Card Back");

        atkTrans.gameObject.SetActive(false);
        healthTrans.gameObject.SetActive(false);
        foilTrans.gameObject.SetActive(false);

        //set  sleeves
        card_front_trans.renderer.sharedMaterial = card_back_trans.renderer.sharedMaterial;

        // The front has already taken the back's material; for 0 or -1 that is the final look.
        if (cardNo == -1 || cardNo == 0)
        {   // back
        }
        else
        {
            Texture functionTexture;
            // The name prefix picks the bundle, with ex and sf each having their own and every
            // other name using the main one. A name missing from the bundle falls back to
            // Resources, and if both fail the back material stays.
            if (image_url.StartsWith("ex"))
            {
                functionTexture = (Texture)GameManager.cardAssetBundleDP.Load(image_url);
            }
            else if (image_url.StartsWith("sf"))
            {
                functionTexture = (Texture)GameManager.cardAssetBundleSF.Load(image_url);
            }
            else
            {
                functionTexture = (Texture)GameManager.cardAssetBundle.Load(image_url);
            }

            if (functionTexture == null)
            {
                functionTexture = (Texture)Resources.Load(image_url);
            }
            if (functionTexture != null)
            {
                card_front_trans.renderer.material.mainTexture = functionTexture;
            }
        }

        // Scaling follows the same rule as in SetInfo, but keyed on the "playmat" name prefix.
        if (image_url.StartsWith("playmat"))
        {
            gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 0.42f);
        }
        else if (Application.loadedLevelName != "DailyReward")
        {
            gameObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
        }
    }

    /// <summary>
    /// Downloads an image and puts it on the front with the pack material, falling back to the back
    /// material when no texture came back.
    /// </summary>
    System.Collections.IEnumerator SetTextureFromURL(string image_url)
    {
        WWW www = new WWW(image_url);
        yield return www;
        Transform card_front_trans = transform.Find("Card Front");

        if (card_front_trans)
        {
            card_front_trans.renderer.material =
                (Material)Resources.Load("cards/sepack_mat", typeof(Material));

            if (www.texture == null)
            {
                Transform cardBack = transform.Find("Card Back");
                card_front_trans.renderer.sharedMaterial = cardBack.renderer.sharedMaterial;
            }
            else
            {
                card_front_trans.renderer.material.mainTexture = www.texture;
            }
        }
    }
}
