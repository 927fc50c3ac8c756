/*
 * Runs the daily reward screen. Start hides the header, shows help, waits until GameManager holds
 * a reward card number, then puts that card on the card object and refreshes login. A chest click
 * plays the open animation and starts DoAnimation, which waits for the same number, reveals and
 * tweens the card, sets animationDone, raises a rarity notification and clears the reward fields.
 * Update counts the notification down, and OnGUI draws it with fades, plus either the chest prompt
 * or the OK button that loads WorldMap.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Main manager for the Daily Reward Screen
/// </summary>
public class DailyReward : MonoBehaviour {
	public GameObject chest;
	public GameObject card;
	private BasicCard cardScript;
	private bool opened;
	private bool animationDone;
	/// <summary>
	/// Seconds a notification stays up; OnGUI fades it in over the first 0.5 seconds and out over
	/// the last 0.5.
	/// </summary>
	private const float NOTIFY_TIME = 2.0f;
	private float notificationCountdown;
	private string notificationMsg = string.Empty;
	

	public IEnumerator Start () {
		HeaderMenu.Instance.HideHeader();
		HeaderMenu.ShowHelp(HeaderMenu.HelpID.dailyRewards, null);			
				
		// Polls every 0.3 seconds, since zero means no reward card number is known yet.
		while (GameManager.Instance.playerDailyRewardCard == 0) {
			yield return new WaitForSeconds(0.3f);
		}
		cardScript = card.GetComponent<BasicCard>();
		cardScript.SetCard(GameManager.Instance.playerDailyRewardCard);
		GameManager.LoginRefresh();
	}
	
	public void Update() {
		if (notificationCountdown > 0.0f) {
			notificationCountdown -= Time.deltaTime;
			if (notificationCountdown <= 0.0f) {
				notificationMsg = string.Empty;
				notificationCountdown = 0.0f;
			}
		}
	}
	
	public void OnChestClicked() {
		opened = true;
		
		// Play animation for chest
		chest.animation.Play("open");
		StartCoroutine(DoAnimation());
	}
	
	public IEnumerator DoAnimation() {
		// Waits again because the chest can be clicked before the card number has arrived.
		while (GameManager.Instance.playerDailyRewardCard == 0) {
			yield return new WaitForSeconds(0.3f);
		}
		
		// wait for chest open animation to flip
		yield return new WaitForSeconds(0.5f);
		
		// Show the card
		card.SetActive(true);

		// Move to center and forward
		sTween.moveTo(card, 0.5f, 0.0f, 0.0f, 1.0f, 13.55f);
		// Then rotate it up and forward...and then back
		sTween.rotateTo(card, 0.5f, 0.5f, 90.0f, 180.0f, 0.0f);
		// Then center it
		sTween.moveTo(card, 0.5f, 0.5f, 0.0f, 0.0f, 2.8f);
		
		// Covers the two tweens that start after a 0.5 second delay and run for 0.5 seconds.
		yield return new WaitForSeconds(1.0f);
		
		// set animation done, so user can scroll their pack
		animationDone = true;
		
		// An empty rarity name means no notification is shown.
		string rarity = OpenPackManager.GetRarityName(GameManager.Instance.playerDailyRewardCard);
		// if the card is not common say so.
		if (rarity != string.Empty) {
			notificationMsg = rarity;
			notificationCountdown = NOTIFY_TIME;
		}
		
		// After this reset, a later wait on the card number would poll again until a new one
		// arrives.
		GameManager.Instance.playerDailyRewardAvailable = false;
		GameManager.Instance.playerDailyRewardCard = 0;		
	}
	
	
	public void OnGUI() {
		int scale = GameManager.GetGUIScale();
		
		if (notificationCountdown > 0.0f) {
			// Display the notification as cool shit
			GameManager.GetGUISkin();
			Rect pos = new Rect();
			pos.width = 480 * scale;
			pos.height = 48 * scale;
			pos.x = (Screen.width - pos.width)/2;
			pos.y = 50 * scale;
			if (Screen.width == 1024) pos.y += 50;
			
			float alpha = 1.0f;
			// With NOTIFY_TIME 2, a countdown of 1.75 gives (2 - 1.75) / 0.5 = 0.5 alpha; a
			// countdown of 0.25 gives the same alpha while fading out.
			if (notificationCountdown > NOTIFY_TIME - 0.5f) {
				// fade in - 0.5 seconds
				alpha = Mathf.Lerp(0.0f, 1.0f, (NOTIFY_TIME - notificationCountdown)/0.5f);
			} else if (notificationCountdown < 0.5f) {
				alpha = Mathf.Lerp(1.0f, 0.0f, (0.5f - notificationCountdown)/0.5f);
			}
			
	        if (notificationMsg == "Uncommon" || notificationMsg == "Hero") {
				GUI.color = new Color(30f/255f, 255f/255f, 0f/255f, alpha);
			} else if (notificationMsg == "Rare" || notificationMsg == "Card Sleeves") {
				GUI.color = new Color(0f/255f, 0.5f, 255f/255f, alpha);		
			} else if (notificationMsg == "Epic" || notificationMsg == "Foil") {
				GUI.color = new Color(176f/255f, 72f/255f, 248f/255f, alpha);
			} else if (notificationMsg == "Legendary") {
				GUI.color = new Color(255f/255f, 174f/255f, 0f/255f, alpha);
			}
			
			GUI.DrawTexture(pos, HeaderMenu.Instance.notificationBG);
			
			// draw the mofo
			TextAnchor anchor = GUI.skin.label.alignment;
			// The skin's alignment is restored afterwards, so other labels are not left centered.
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.Label(pos, notificationMsg);
			GUI.skin.label.alignment = anchor;
			// Resets the tint so later GUI calls draw unfaded.
			GUI.color = new Color(1f, 1f, 1f, 1f);			
		}
		
		GameManager.GetNewGUISkin();
		
		if (opened == false) {
			// Show the OPEN CHEST
			GameManager.GUILayoutTopCenter();
			GUILayout.BeginVertical();
				GUILayout.Space(20 * scale);
				GUILayout.Label("open the chest for your daily reward");
			GUILayout.EndVertical();
			GameManager.GUILayoutTopCenterEnd();
		} else if (animationDone) {
			// Show the OK button
			GameManager.GUILayoutBottomCenter();
			if (GUILayout.Button("OK")) {
				GameManager.LoadScene("WorldMap");
			}
			GameManager.GUILayoutBottomCenterEnd();			
		}
	}
}
