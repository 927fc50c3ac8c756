using UnityEngine;

/// <summary>
/// Main manager for the final matchmaking screen
/// </summary>
public class ChooseHero : MonoBehaviour {
	/// <summary>
	/// At least 10 portraits are required; NEXT and CardClick index 0 to 9.
	/// </summary>
	public GameObject[] portraits;
	/// <summary>
	/// These are static, so the selection and the mode outlive this instance.
	/// </summary>
	private static int showing;
	private static bool gettingName;
	private bool contactingServer;
	private string playerName = string.Empty;
	private string infoMessage = string.Empty;
	private static ChooseHero instance = null;

	// Use this for initialization
	public void Start () {
		// CardClick is static and reaches the portraits through this field, so Start must run
		// before any click.
		instance = this;
		
		GameManager.screenManagerObject = this.gameObject;
	}
	
	public void OnGUI() {
		int scale = GameManager.GetGUIScale();
		GUISkin skin = GameManager.GetNewGUISkin ();
		
		// Loading progress of WorldMap; SUBMIT stays hidden until it reaches 100.
		int percent = (int)(100.0f * Application.GetStreamProgressForLevel("WorldMap") );						
		string progressString = ""+percent+"%";
		
		// @NOTE magic numbers!!!!!!!!!...
		int x = Screen.width - 30 * scale;
		int y = Screen.height - 25 * scale;
		
		if (!gettingName) {
			GameManager.GUILayoutTopCenter();
			GUILayout.Label("Please choose a Hero for your free starter deck");
			GameManager.GUILayoutTopCenterEnd();
			
			string text = "";
			// Portraits come in pairs per hero: 0-1 Warriors, 2-3 Hunters, 4-5 Mages, 6-7 Priests,
			// and anything else Rogues.
			if (showing == 0 || showing == 1)
				text = "Warriors are strong protectors";
			else if (showing == 2 || showing == 3)
				text = "Hunters hide and use traps";
			else if (showing == 4 || showing == 5)
				text = "Mages prefer direct damage";
			else if (showing == 6 || showing == 7)
				text = "Priests heal and buff allies";
			else
				text = "Rogues use stealth and subterfuge";
			GameManager.GUILayoutBottomCenter();
			GUILayout.Label(text, "text");
			GameManager.GUILayoutBottomCenterEnd();
			
			GameManager.GUILayoutBottomRight();	
			
			if (GUILayout.Button("NEXT", GUILayout.MinWidth(128 * scale))) {
				//hide unused objects
				for (int e=0; e<10; e++) {
					Transform t = portraits[e].transform.Find("health");
					if (t) 
						t.gameObject.SetActive(false);
					portraits[e].SetActive(false);
				}
				//show the health of the card they chose
				Transform ta = portraits[showing].transform.Find("health");
				if (ta) 
					ta.gameObject.SetActive(true);
				//and the card they chose
				portraits[showing].SetActive(true);
				//and center it
				sTween.moveTo(portraits[showing], 0.5f, 0.0f, 6.0f, 0.0f, 0);
				//next mode
				gettingName = true;
			}
			GameManager.GUILayoutBottomRightEnd();
		} else {
			// Name getting stuff...
			x = Screen.width / 2 + (Screen.width/2 - 195 * scale)/2;
			y = Screen.height / 2;
			Rect rect = new Rect(x, 0, Screen.width-x, Screen.height);
			GUILayout.BeginArea( rect );
			GUILayout.BeginVertical();
			
			GUILayout.FlexibleSpace();
			GUILayout.Box("Now choose a name that will be shown to other players.");
			
			y += 20 * scale;
			// The name is capped at 16 characters.
			playerName = GUILayout.TextField(playerName, 16, GUILayout.Width(195*scale));
			
			y += 30 * scale;

			if( percent < 100.0 ) 
			{
				GUILayout.Label(progressString, "text");															
			}
			else if (!contactingServer && GUILayout.Button("SUBMIT")) {
				contactingServer = true;
				infoMessage = "Contacting server...";
				// The server receives showing + 1, so portrait 0 is sent as 1.
				GameManager.ChooseHero(playerName, showing+1, new GameManager.CallbackFunction(OnServerCallback));
			}
			
			y += 40 * scale;
			if (infoMessage != string.Empty)
				GUILayout.Label(infoMessage, "text");
			
			GUILayout.FlexibleSpace();
			GUILayout.EndVertical();
			GUILayout.EndArea();
		}
	}
	
	public void OnServerCallback() {
		if (GameManager.Instance.postMessage.StartsWith("OK")) {
			infoMessage = "Loading...";
			GameManager.forceUpdate = true;
			Application.LoadLevel("Login");
		} else {
			contactingServer = false;
			infoMessage = GameManager.Instance.postMessage;
		}		
	}
	
	public static void CardClick(int cardNumber) {
		// If we are getting name, then we are in a special mode, so back out of it
		if (gettingName) {
			// Reset positions and show other cards
			for (int i=0; i<10; i++) {
				Transform t = instance.portraits[i].transform.Find("health");
				if (t) 
					t.gameObject.SetActive(true);
				instance.portraits[i].SetActive(true);
			}
			//and center it
			sTween.moveTo(instance.portraits[showing], 0.5f, 0.0f, 0.0f, 0.0f, 0);
			//next mode
			gettingName = false;
			return;
		}
		
		showing = cardNumber;
		// If the card is less than showing, then push it off to the left
		Vector3 left = new Vector3(15, -10, 0);
		Vector3 right = new Vector3(-15, -10, 0);
		// Portraits left of the selection fan out further the farther they are from it; with 3
		// selected, portrait 1 goes to (17, -12).
		for (int i=0; i<cardNumber; i++) {
			left.y = -10 - (cardNumber - i);
			left.x = 15 + (cardNumber - i);
			sTween.moveTo(instance.portraits[i], 0.5f, 0.0f, left);
			sTween.rotateTo(instance.portraits[i], 0.5f, 0.0f, 0.0f, 0.0f, 45f);
		}
		//and center it
		sTween.moveTo(instance.portraits[cardNumber], 0.5f, 0.0f, Vector3.zero);
		sTween.rotateTo(instance.portraits[cardNumber], 0.5f, 0.0f, 0.0f, 0.0f, 0f);
		// if it's greater than showing, then push it off to the right
		for (int i=cardNumber+1; i<10; i++) {
			sTween.moveTo(instance.portraits[i], 0.5f, 0.0f, right);
			sTween.rotateTo(instance.portraits[i], 0.5f, 0.0f, 0.0f, 0.0f, -45f);
			right.x -= 1;
			right.y -= 1;
		}
	}
}
