/*
 * Runs the merchant screen as a small state machine: one scene component, reached through a lazily
 * found singleton, holds one sub-manager per shop mode and a MERCHANT_STATE that picks which one
 * is live. Each frame OnGUI draws the landing menu or hands drawing to the active manager, then
 * overlays the crystal-purchase dialog when the static showingBuyCrystals flag is set. The input
 * callbacks and Update route to the same active manager, and SwitchScene is the one place that
 * changes state: it stops every existing manager, creates the target on first use and starts it.
 * The static open-pack lists carry the cards of the last opened pack across to the OPEN mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Merchant : MonoBehaviour {
	
	static Merchant _instance;
	
	/// <summary>
	/// Finds the scene object named "Merchant" the first time it is read, or again once the cached
	/// component is destroyed, since Unity's overloaded == reports a destroyed object as null. Init
	/// runs right after the lookup, so any caller gets an initialized instance.
	/// </summary>
	public static Merchant Instance {
		get {
			if (_instance == null) {
				GameObject go = GameObject.Find("Merchant");
				if (go == null) Debug.LogError("Merchant object not found!");
				
				_instance = go.GetComponent<Merchant>();
				_instance.Init();
			}
			
			return _instance;
		}
	}
	
	/// <summary>
	/// Parallel lists: index i of openPackViewed says whether card openPackCards[i] has been
	/// revealed; DrawButtons reads the flags to choose between REVEAL and DONE.
	/// </summary>
	public static List<int> openPackCards = new List<int>();
	public static List<bool> openPackViewed = new List<bool>();
	
	bool initialized;
	
	BuyManager buyManager;
	SellManager sellManager;
	PackManager packManager;
	OpenPackManager openPackManager;
	BidManager bidManager;
	
	/// <summary>
	/// Selects which manager receives GUI, input and Update calls; change it only through
	/// SwitchScene so the managers are stopped and started in step.
	/// </summary>
	MERCHANT_STATE state = MERCHANT_STATE.LANDING;
	
	public Texture2D goldTexture;
	
	public Texture2D shadowCrystalTexture16;
	public Texture2D shadowCrystalTexture32;
	public Texture2D shadowCrystalTexture64;
	
	public Texture2D buyCrystalsTexture;
	Texture2D bazaar;
	
	/// <summary>
	/// Init's guard flag makes this a no-op when the Instance getter has already initialized the
	/// component.
	/// </summary>
	public void Awake() {
		Instance.Init();
	}
	
	/// <summary>
	/// Static, so it is still set after the screen reloads; Start sets it when
	/// GameManager.forceBuyCrystals is raised, and the header bar button and CANCEL toggle it.
	/// </summary>
	public static bool showingBuyCrystals = false;
	
	/// <summary>
	/// Fisher-Yates style shuffle by repeated random picks; Random.Range with int bounds excludes
	/// the upper bound, so r is always a valid index. The input list is left empty and a new list
	/// is returned.
	/// </summary>
	public static List<E> RandomizeList<E>(List<E> inputList) {
		List<E> l = new List<E>();
		
		int r = 0;
		while (inputList.Count > 0) {
			r = UnityEngine.Random.Range(0, inputList.Count);
			l.Add(inputList[r]);
			inputList.RemoveAt(r);
		}
		
		return l;
	}
	
	/// <summary>
	/// Parses a comma-separated list of card ids; entries that fail int.TryParse are dropped, so
	/// "3,,x,7" yields cards 3 and 7 and an empty string yields empty lists. Both lists are cleared
	/// first.
	/// </summary>
	public static void SetOpenPackCards(string cards, bool hidden) {
		openPackCards.Clear();
		openPackViewed.Clear();
		string[] split = cards.Split(new char[] {','});
		
		for (int i = 0; i < split.Length; i++) {
			int val = 0;
			if (int.TryParse(split[i], out val)) {
				openPackCards.Add(val);
				if (hidden) openPackViewed.Add(false);
				else openPackViewed.Add(true);
			}
		}
		
		// Shuffling only the cards cannot break the pairing with openPackViewed here, because when
		// hidden every flag is false. The field gets a new list object, and any outside reference
		// to the old list now sees it emptied by RandomizeList.
		if (hidden) {
			openPackCards = RandomizeList<int>(openPackCards);
		}
	}
	
	/// <summary>
	/// Guarded by initialized so the Instance getter and Awake can both call it while its body runs
	/// once. It seeds the open-pack lists with a fixed hidden set, frees unused assets and creates
	/// the pack manager.
	/// </summary>
	void Init() {
		if (initialized) return;
		initialized = true;
		
		Debug.Log("Merchant Init()");
		
		SetOpenPackCards("45,64,66,71,73,82,83,90,99,113,21,49,78,40,1,5,6,7,8", true);
		
		Resources.UnloadUnusedAssets();
		GC.Collect();
		
		// Only the pack manager is built eagerly; SwitchScene creates the other managers the first
		// time their state is entered.
		if (Instance.packManager == null) Instance.packManager = new PackManager(Instance.gameObject);
	}
	
	/// <summary>
	/// Coroutine, so Unity can resume it on the next frame.
	/// </summary>
	public IEnumerator Start() {
		GameManager.UpdateMerchantInventory();
		
		AudioManager am = AudioManager.Instance;
		am.ClearPlayList();
		am.AddSongToPlayList("Menu2");
		am.AddSongToPlayList("MenuTheme");
		am.Play();
		
		HeaderMenu header = HeaderMenu.Instance;
		
		// Waits one frame before hiding the header.
		yield return 0;
		
		header.HideHeader();
		
		GameManager.screenManagerObject = gameObject;
		
		// forceBuyCrystals is a one-shot request from elsewhere: it is consumed here and opens the
		// purchase dialog in place of the help screen.
		if (GameManager.forceBuyCrystals) {
			showingBuyCrystals = true;
			GameManager.forceBuyCrystals = false;
		} else {
			HeaderMenu.ShowHelp(HeaderMenu.HelpID.merchant, null);
		}
	}
	
	/// <summary>
	/// Redrawn by Unity several times per frame, so all layout is recomputed from Screen size and
	/// the GUI scale on each call.
	/// </summary>
	public void OnGUI() {
		if (state == MERCHANT_STATE.LANDING) {
			if (bazaar == null) bazaar = (Texture2D) Resources.Load("GUI/bazaar");
			
			// A square backdrop as tall as the screen, shifted left so it ends at two thirds of
			// the width; on 1024x768, 1024*2/3 is 682 in integer math, so xMax 768 moves x to -86.
			Rect r = new Rect(0,0,Screen.height,Screen.height);
			if (r.xMax > Screen.width * 2/3) {
				r.x -= r.xMax - Screen.width * 2/3;
			}
			GUI.DrawTexture(r, bazaar);
		}
		
		// The backdrop is drawn before this check, so it shows even while HeaderMenu blocks the
		// rest of the screen GUI.
		if (!HeaderMenu.CanDrawOtherGUI()) return;
		
		int scale = GameManager.GetGUIScale();
		GameManager.GetGUISkin();
		
		// A lower GUI.depth draws on top across scripts, so the dialog below drops to -1 and this
		// resets to 1 for the rest of the screen.
		GUI.depth = 1;
		DrawButtons();
		switch (state) {
		case MERCHANT_STATE.LANDING: {
			
			GameManager.GetNewGUISkin();
			GUILayout.BeginArea(new Rect(Screen.width * 2 / 3, 0f, Screen.width/3, Screen.height));
			GUILayout.BeginVertical();
			GUILayout.FlexibleSpace();
			GUILayout.Label("Merchant");
			GUILayout.FlexibleSpace();
			
			
			// The four catalogue buttons share the pack manager and differ only in packFilter;
			// SwitchScene already resets currentPage, and DrawCards(0) then reloads the first page
			// for the new filter.
			if (GUILayout.Button("packs")) {
				SwitchScene(MERCHANT_STATE.BOOST);
				packManager.packFilter = PackManager.PackFilter.boosters;
				packManager.currentPage = 0;
				packManager.DrawCards(0);
			}
			
			if (GUILayout.Button("decks")) {
				SwitchScene(MERCHANT_STATE.BOOST);
				packManager.packFilter = PackManager.PackFilter.decks;
				packManager.currentPage = 0;
				packManager.DrawCards(0);
			}
			
			if (GUILayout.Button("sleeves")) {
				SwitchScene(MERCHANT_STATE.BOOST);
				packManager.packFilter = PackManager.PackFilter.sleeves;
				packManager.currentPage = 0;
				packManager.DrawCards(0);
			}
			
			if (GUILayout.Button("playmats")) {
				SwitchScene(MERCHANT_STATE.BOOST);
				packManager.packFilter = PackManager.PackFilter.playmats;
				packManager.currentPage = 0;
				packManager.DrawCards(0);
			}
			
			if (GUILayout.Button("buy")) {
				SwitchScene(MERCHANT_STATE.BUY);
			}
			if (GUILayout.Button("sell")) {
				SwitchScene(MERCHANT_STATE.SELL);
			}
			if (GUILayout.Button("auction")) {
				SwitchScene(MERCHANT_STATE.BID);
			}
			
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
			break;
		}
		// LANDING draws its own menu above; the other states hand all drawing to their manager.
		case MERCHANT_STATE.BUY: buyManager.OnGUI(); break;
		case MERCHANT_STATE.SELL: sellManager.OnGUI(); break;
		case MERCHANT_STATE.BOOST: packManager.OnGUI(); break;
		case MERCHANT_STATE.OPEN: openPackManager.OnGUI(); break;
		case MERCHANT_STATE.BID: bidManager.OnGUI(); break;
		}
		
		// Modal purchase panel, 480x320 design units times the GUI scale, centred: at scale 2 on a
		// 1920x1080 screen it is 960x640 at (480, 220). Every later offset is from its top-left
		// corner.
		if (showingBuyCrystals) {
			GUI.depth = -1;
			Rect r = new Rect();
			r.width = 480 * scale;
			r.height = 320 * scale;
			r.x = (Screen.width - r.width) / 2;
			r.y = (Screen.height - r.height) / 2;
			
			float topY = r.y;
			float leftX = r.x;
			
			GUI.DrawTexture(r, buyCrystalsTexture);
			
			// GUI.skin is shared, so the label alignment is saved here and put back before the
			// icons are drawn.
			TextAnchor oldAnchor = GUI.skin.label.alignment;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			
			r.y = topY + 37 * scale;
			r.height = 16 * scale;
			
			GUI.contentColor = new Color(222f / 255f, 222f / 255f, 133f / 255f);
			GUI.Label(r, "Buy Shadow Crystals");
			GUI.contentColor = Color.white;
			
			// Three hard-coded columns in which each total is crystals plus bonus: 200+20=220,
			// 500+100=600, 1000+300=1300, 2000+700=2700. Changing one column means editing the
			// others.
			r.x = leftX + 65 * scale;
			r.y = topY + 97 * scale;
			r.width = 61 * scale;
			r.height = 18 * scale;
			GUI.Label(r, "Crystals");
			r.y = topY + 118 * scale;
			GUI.Label(r, "200");
			r.y += 45 * scale;
			GUI.Label(r, "500");
			r.y += 45 * scale;
			GUI.Label(r, "1000");
			r.y += 45 * scale;
			GUI.Label(r, "2000");
			
			r.x = leftX + 155 * scale;
			r.y = topY + 97 * scale;
			r.width = 49 * scale;
			r.height = 18 * scale;
			GUI.Label(r, "Bonus");
			GUI.contentColor = new Color(255f / 255f, 200f / 255f, 7f / 255f);
			r.y = topY + 118 * scale;
			GUI.Label(r, "20");
			r.y += 45 * scale;
			GUI.Label(r, "100");
			r.y += 45 * scale;
			GUI.Label(r, "300");
			r.y += 45 * scale;
			GUI.Label(r, "700");
			GUI.contentColor = Color.white;
			
			r.x = leftX + 237 * scale;
			r.y = topY + 97 * scale;
			r.width = 50 * scale;
			r.height = 18 * scale;
			GUI.Label(r, "Total");
			GUI.contentColor = new Color(23f/255, 132f/255, 240f/255);
			r.y = topY + 118 * scale;
			GUI.Label(r, "220");
			r.y += 45 * scale;
			GUI.Label(r, "600");
			r.y += 45 * scale;
			GUI.Label(r, "1300");
			r.y += 45 * scale;
			GUI.Label(r, "2700");
			GUI.contentColor = Color.white;
			
			GUI.skin.label.alignment = oldAnchor;
			r.y = topY + 118 * scale;
			r.x = leftX + 37 * scale;
			r.width = 16 * scale;
			r.height = 16 * scale;
			// Scales 1, 2 and 4 pick the 16, 32 and 64 pixel crystal art; any other scale leaves t
			// null.
			Texture2D t = null;
			if (scale == 1) t = shadowCrystalTexture16;
			else if (scale == 2) t = shadowCrystalTexture32;
			else if (scale == 4) t = shadowCrystalTexture64;
			GUI.Label(r, t);
			r.y = topY + 163 * scale;
			GUI.Label(r, t);
			r.y = topY + 209 * scale;
			GUI.Label(r, t);
			r.y = topY + 254 * scale;
			GUI.Label(r, t);
			
			r.x = leftX + 324 * scale;
			r.y = topY + 106 * scale;
			r.width = 125 * scale;
			r.height = 41 * scale;
			// Each button rect is also added to the shared GameManager.buttons list before it is
			// drawn.
			GameManager.buttons.Add(r);
			
			
			// A stored receipt key marks a purchase still awaiting validation, and every price
			// button then shows a wait message.
			bool recentPurchase = PlayerPrefs.HasKey("IAP_receipt");
			// The label is the store price for the product, with the given string passed as the
			// default. On desktop builds, one build flag routes the click to the portal purchase
			// call with an item name, and the web store page, with the player's login in its
			// query, is used otherwise.
			if (GUI.Button(r, StoreKitEventListener.GetPriceForProduct("com.valnotec.darkprophecies.two", "$1.99"), "button_box")) {
				if (recentPurchase) {
					HeaderMenu.ShowMessageOK("Please wait, you have a pending purchase that will be validated soon...");
				} else {
					if (Application.platform == RuntimePlatform.IPhonePlayer ||
						Application.platform == RuntimePlatform.Android ||
						Application.platform == RuntimePlatform.WP8Player) {
						
					} else if (BuildConfig.enableKongregate) {
						KongregateAPI.PurchaseItem("two");
					} else {
						Application.OpenURL("http://store.example/buycrystals.php?login=" + GameManager.Instance.login);
					}
				}
			}
			
			r.y += 45 * scale;
			
			GameManager.buttons.Add(r);
			if (GUI.Button(r, StoreKitEventListener.GetPriceForProduct("com.valnotec.darkprophecies.five", "$4.99"), "button_box")) {
				
				if (recentPurchase) {
					HeaderMenu.ShowMessageOK("Please wait, you have a pending purchase that will be validated soon...");
				} else {
					if (Application.platform == RuntimePlatform.IPhonePlayer ||
					    Application.platform == RuntimePlatform.Android ||
						Application.platform == RuntimePlatform.WP8Player) {
						
					} else {
						if (BuildConfig.enableKongregate) {
							KongregateAPI.PurchaseItem("five");
						} else {
							Application.OpenURL("http://store.example/buycrystals.php?login=" + GameManager.Instance.login);
						}
					}
				}
			}
			
			r.y += 44 * scale;
			
			GameManager.buttons.Add(r);
			if (GUI.Button(r, StoreKitEventListener.GetPriceForProduct("com.valnotec.darkprophecies.ten", "$9.99"), "button_box")) {
				
				if (recentPurchase) {
					HeaderMenu.ShowMessageOK("Please wait, you have a pending purchase that will be validated soon...");
				} else {
					if (Application.platform == RuntimePlatform.IPhonePlayer || 
					    Application.platform == RuntimePlatform.Android ||
					    Application.platform == RuntimePlatform.WP8Player) {
						
					} else {
						if (BuildConfig.enableKongregate) {
							KongregateAPI.PurchaseItem("ten");
						} else {
							Application.OpenURL("http://store.example/buycrystals.php?login=" + GameManager.Instance.login);
						}
					}
				}
			}
			r.y += 44 * scale;
			
			GameManager.buttons.Add(r);
			if (GUI.Button(r, StoreKitEventListener.GetPriceForProduct("com.valnotec.darkprophecies.twenty", "$19.99"), "button_box")) {
				
				if (recentPurchase) {
					HeaderMenu.ShowMessageOK("Please wait, you have a pending purchase that will be validated soon...");
				} else {
					if (Application.platform == RuntimePlatform.IPhonePlayer || 
					    Application.platform == RuntimePlatform.Android ||
					    Application.platform == RuntimePlatform.WP8Player) {
						
					} else {
						if (BuildConfig.enableKongregate) {
							KongregateAPI.PurchaseItem("twenty");
						} else {
							Application.OpenURL("http://store.example/buycrystals.php?login=" + GameManager.Instance.login);
						}
					}
				}
			}
			
			// The bottom row holds 160-unit buttons 180 units apart, which leaves a 20-unit gap
			// between them.
			r.height = 46 * scale;
			r.width = 160 * scale;
			
			r.y = topY + 280 * scale;
			// With EARN CRYSTALS shown, the pair is placed as if 350 units wide and centred, and
			// CANCEL sits 180 units to the right.
			r.x = (Screen.width - 350 * scale) / 2;
			GameManager.buttons.Add(r);
			if (!Application.isEditor && 
			    Application.platform != RuntimePlatform.IPhonePlayer && 
			    Application.platform != RuntimePlatform.Android) {
				if (GUI.Button(r, "EARN CRYSTALS")) {
					if (BuildConfig.enableKongregate) {
						KongregateAPI.ShowOffers();
					} else {
						Application.OpenURL("http://store.example/buycrystals.php?login=" + GameManager.Instance.login);
					}
				}
			} else {
				// Without EARN CRYSTALS, x is set 180 units left of centre, so the +180 below
				// centres CANCEL alone: (W-160s)/2.
				r.x = (Screen.width - 160 * scale) / 2 - 180 * scale;
			}
			r.x += 180 * scale;
			GameManager.buttons.Add(r);
			// Closing the dialog also calls HeaderMenu.DisplayServerMessage(false).
			if (GUI.Button(r, "CANCEL")) {
				HeaderMenu.DisplayServerMessage(false);
				showingBuyCrystals = false;
			}
			
			GUI.depth = 1;
		}
	}
	
	/// <summary>
	/// The input callbacks forward to the manager of the current state; LANDING has no case, so
	/// input there is ignored.
	/// </summary>
	public void OnMouseDown(GameObject obj) {
		switch (state) {
		case MERCHANT_STATE.BUY: buyManager.OnMouseDown(obj); break;
		case MERCHANT_STATE.SELL: sellManager.OnMouseDown(obj); break;
		case MERCHANT_STATE.BOOST: packManager.OnMouseDown(obj); break;
		case MERCHANT_STATE.OPEN: openPackManager.OnMouseDown(obj); break;
		case MERCHANT_STATE.BID: bidManager.OnMouseDown(obj); break;
		}
	}
	public void OnMouseEnter(GameObject obj) {
		switch (state) {
		case MERCHANT_STATE.BUY: buyManager.OnMouseEnter(obj); break;
		case MERCHANT_STATE.SELL: sellManager.OnMouseEnter(obj); break;
		case MERCHANT_STATE.BOOST: packManager.OnMouseEnter(obj); break;
		case MERCHANT_STATE.OPEN: openPackManager.OnMouseEnter(obj); break;
		case MERCHANT_STATE.BID: bidManager.OnMouseEnter(obj); break;
		}
	}
	public void OnMouseOver(GameObject obj) {
		switch (state) {
		case MERCHANT_STATE.BUY: buyManager.OnMouseOver(obj); break;
		case MERCHANT_STATE.SELL: sellManager.OnMouseOver(obj); break;
		case MERCHANT_STATE.BOOST: packManager.OnMouseOver(obj); break;
		case MERCHANT_STATE.OPEN: openPackManager.OnMouseOver(obj); break;
		case MERCHANT_STATE.BID: bidManager.OnMouseOver(obj); break;
		}
	}
	public void OnMouseDrag(GameObject obj) {
		switch (state) {
		case MERCHANT_STATE.BUY: buyManager.OnMouseDrag(obj); break;
		case MERCHANT_STATE.SELL: sellManager.OnMouseDrag(obj); break;
		case MERCHANT_STATE.BOOST: packManager.OnMouseDrag(obj); break;
		case MERCHANT_STATE.OPEN: openPackManager.OnMouseDrag(obj); break;
		case MERCHANT_STATE.BID: bidManager.OnMouseDrag(obj); break;
		}
	}
	public void OnMouseUp(GameObject obj) {
		switch (state) {
		case MERCHANT_STATE.BUY: buyManager.OnMouseUp(obj); break;
		case MERCHANT_STATE.SELL: sellManager.OnMouseUp(obj); break;
		case MERCHANT_STATE.BOOST: packManager.OnMouseUp(obj); break;
		case MERCHANT_STATE.OPEN: openPackManager.OnMouseUp(obj); break;
		case MERCHANT_STATE.BID: bidManager.OnMouseUp(obj); break;
		}
	}
	
	/// <summary>
	/// The swipe value y is passed on unchanged for the active manager to use.
	/// </summary>
	public void OnSwipeLeft(float y) {
		switch (state) {
		case MERCHANT_STATE.BUY: buyManager.OnSwipeLeft(y); break;
		case MERCHANT_STATE.SELL: sellManager.OnSwipeLeft(y); break;
		case MERCHANT_STATE.BOOST: packManager.OnSwipeLeft(y); break;
		case MERCHANT_STATE.OPEN: openPackManager.OnSwipeLeft(y); break;
		case MERCHANT_STATE.BID: bidManager.OnSwipeLeft(y); break;
		}
	}
	
	public void OnSwipeRight(float y) {
		switch (state) {
		case MERCHANT_STATE.BUY: buyManager.OnSwipeRight(y); break;
		case MERCHANT_STATE.SELL: sellManager.OnSwipeRight(y); break;
		case MERCHANT_STATE.BOOST: packManager.OnSwipeRight(y); break;
		case MERCHANT_STATE.OPEN: openPackManager.OnSwipeRight(y); break;
		case MERCHANT_STATE.BID: bidManager.OnSwipeRight(y); break;
		}
	}
	
	/// <summary>
	/// Only the open-pack mode needs per-frame work.
	/// </summary>
	public void Update() {
		if (state == MERCHANT_STATE.OPEN) {
			openPackManager.Update();
		}
	}
	
	public void OnOK() {
		
	}
	
	/// <summary>
	/// Draws the shared bottom controls and the currency bar on top of whatever the active mode
	/// drew.
	/// </summary>
	public void DrawButtons() {
		GUIStyle buttonsStyle = new GUIStyle();
		buttonsStyle.stretchHeight = true;
		buttonsStyle.stretchWidth = true;
				
		int scale = GameManager.GetGUIScale();
		GameManager.GetGUISkin();
	
		// An empty openPackViewed counts as revealed, so DONE appears at once.
		if (state == MERCHANT_STATE.OPEN) {
			bool revealed = true;
			for (int i = 0; i < openPackViewed.Count; i++) {
				if (!openPackViewed[i]) {
					revealed = false;
					break;
				}
			}
			
			
			GameManager.GetNewGUISkin();
			if (!revealed) {
				if (GUI.Button(new Rect(Screen.width / 2 - 57 * scale, Screen.height - 40 * scale, 115 * scale, 40 * scale), "REVEAL")) {
					openPackManager.RevealAll();
				}
			} else {
				if (GUI.Button(new Rect(Screen.width / 2 - 57 * scale, Screen.height - 40 * scale, 115 * scale, 40 * scale), "DONE")) {
					SwitchScene(MERCHANT_STATE.BOOST);
				}
			}
			GameManager.GetGUISkin();
		
		} else if (!showingBuyCrystals && state != MERCHANT_STATE.LANDING && HeaderMenu.CanDrawOtherGUI()) {
			// The back button is hidden on the landing page and while the purchase dialog or a
			// header overlay is up.
			GameManager.GetNewGUISkin();
			if (GUI.Button(new Rect(50 * scale, Screen.height - 40 * scale, 115 * scale, 40 * scale), "back")) {
				SwitchScene(MERCHANT_STATE.LANDING);
			}
			GameManager.GetGUISkin();
		}
			
		// The currency bar shows in every mode except the plain landing page, and also over the
		// purchase dialog.
		if (state != MERCHANT_STATE.LANDING || showingBuyCrystals) {
			GUIStyle cStyle = new GUIStyle();
			cStyle.wordWrap = false;
			cStyle.normal.textColor = new Color(230.0f/255.0f, 230.0f/255.0f, 230.0f/255.0f);
	
			GUILayout.BeginArea(GameManager.GetScreenRect());
			GUILayout.Space(2 * scale);
			GUILayout.BeginHorizontal();
			GUILayout.FlexibleSpace();
			if (!showingBuyCrystals) {
				// Under 50 crystals the bar says "Get more crystals!", from 50 to 99 it says "Earn
				// free crystals!", and from 100 up it shows only the amounts.
				if (GameManager.GetPlayerShadowCrystals() < 50) {
				  	GUILayout.Label("Get more crystals!");
					GUILayout.Space(10 * scale);
				} else if (GameManager.GetPlayerShadowCrystals() < 100) {
					GUILayout.Label("Earn free crystals!");
					GUILayout.Space(10 * scale);
				}
			}
			GUILayout.Label("" + GameManager.GetPlayerShadowCrystals(), cStyle);
			if (scale == 1) {
				GUILayout.Label(shadowCrystalTexture16, GUILayout.Width(13 * scale), GUILayout.Height(13 * scale));
			} else if (scale == 2) {
				GUILayout.Label(shadowCrystalTexture32, GUILayout.Width(13 * scale), GUILayout.Height(13 * scale));
			} else if (scale == 4) {
				GUILayout.Label(shadowCrystalTexture64, GUILayout.Width(13 * scale), GUILayout.Height(13 * scale));
			}
			GUILayout.Space(10 * scale);
			GUILayout.Label("" + GameManager.GetPlayerMoney(), cStyle);
			GUILayout.Label(goldTexture, GUILayout.Width(13 * scale), GUILayout.Height(13 * scale));
			GUILayout.FlexibleSpace();
			GUILayout.EndHorizontal();
	
			GUILayout.EndArea();
  
			// Invisible button over the middle half of the top bar that opens the purchase dialog,
			// unless the buy manager's filter pop-up is showing.
			if (GUI.Button(new Rect(Screen.width / 4, 0f, Screen.width / 2, 32 * scale), string.Empty, "blank")) {
				if (Instance.buyManager == null || !Instance.buyManager._showFiltersPopUp) {
					showingBuyCrystals = true;
				}
			}
		}
		
		// Returns GUI drawing to Unity's default skin.
		GUI.skin = null;
	}
	
	/// <summary>
	/// Entering the current state again does nothing, so the active manager is not restarted.
	/// </summary>
	public static void SwitchScene(MERCHANT_STATE _state) {
		if (Instance.state == _state) return;
		
		// Every manager built so far is stopped before the switch, whichever was active.
		if (Instance.buyManager != null) Instance.buyManager.Play(false);
		if (Instance.sellManager != null) Instance.sellManager.Play(false);
		if (Instance.packManager != null) Instance.packManager.Play(false);
		if (Instance.openPackManager != null) Instance.openPackManager.Play(false);
		if (Instance.bidManager != null) Instance.bidManager.Play(false);
		
		Instance.state = _state;
		
		switch(Instance.state) {
		case MERCHANT_STATE.BUY: {
			if (Instance.buyManager == null) Instance.buyManager = new BuyManager(Instance.gameObject); Instance.buyManager.Play(true);
			break;
		}
		case MERCHANT_STATE.SELL: {
			if (Instance.sellManager == null) Instance.sellManager = new SellManager(Instance.gameObject); Instance.sellManager.Play(true);
			break;
		}
		case MERCHANT_STATE.BOOST: {
			// BOOST always reopens at page 0, while other managers keep their objects and state
			// between visits.
			if (Instance.packManager == null) Instance.packManager = new PackManager(Instance.gameObject); Instance.packManager.currentPage = 0; Instance.packManager.Play(true);
			break;
		}
		case MERCHANT_STATE.OPEN: {
			if (Instance.openPackManager == null) Instance.openPackManager = new OpenPackManager(Instance.gameObject); Instance.openPackManager.Play(true);
			break;
		}
		case MERCHANT_STATE.BID: {
			if (Instance.bidManager == null) Instance.bidManager = new BidManager(Instance.gameObject); Instance.bidManager.Play(true);
			break;
		}
		}
	}
	
	/// <summary>
	/// Thin wrapper over Debug.Log.
	/// </summary>
	void log(String log) {
		Debug.Log(log);
	}
}
