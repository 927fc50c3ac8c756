/*
 * Keeps a single floating card preview. Instance creates a Popup object on first use, holding one
 * BasicCard clone that starts hidden. SetPopup fills it from a card number or a ShadowEraCard and
 * shows it, Hide turns it off, and Delay blocks both for a number of seconds that Update counts
 * down. LateUpdate moves it each frame: in the deck builder it sets the sign of x by the mouse's
 * half of the screen, and in gameplay it projects it along the mouse ray and offsets it by half
 * the card's size.
 */
using UnityEngine;

public class Popup : MonoBehaviour {
	/// <summary>
	/// Built on first access to Instance and cleared on quit, so a later access builds a new one.
	/// </summary>
	static Popup _instance;
	GameObject _popup;
	Transform parent;
	/// <summary>
	/// Seconds left during which SetPopup and Show do nothing.
	/// </summary>
	float delayCountdown= 0.0f;
	/// <summary>
	/// Owner side of the last ShadowEraCard shown; used for above or below placement from the
	/// player camera.
	/// </summary>
	int popupSide;
	
	public static Popup Instance
	{
		get
		{
			if(_instance == null)
			{
				GameObject go = new GameObject("Popup");
				_instance = go.AddComponent<Popup>();

				go.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));
				go.transform.localPosition = new Vector3(0, 0, 0);

				_instance.parent = go.transform;
				_instance.Init();
			}

			return _instance;
		}
	}
	
	public void OnApplicationQuit()
	{
		_instance = null;
	}
	
	void Init()
	{
		if (_popup != null)
		{
			return;
		}
		
		_popup = (GameObject) Instantiate(Resources.Load("BasicCard"));

		_popup.transform.parent = parent;

		_popup.transform.localPosition = new Vector3(-20, 0, 54);
		_popup.transform.localRotation = Quaternion.Euler(new Vector3(0, 0, 0));


		BasicCard cardComponent = _popup.GetComponent<BasicCard>();
		
		// Starts as card 21 with no manager and stays hidden until SetPopup is called.
		cardComponent.SetCard(21);
		
		cardComponent.SetManager(null);

		Hide();
	}

	public void Update()
	{
		if (delayCountdown > 0.0f)
		{
			delayCountdown -= Time.deltaTime;
		}
	}

	public void LateUpdate()
	{
		if (Application.loadedLevelName == "DeckBuilder")
		{
			Vector3 newLoc = Instance._popup.transform.position;
			// Sets the sign of x by the mouse: positive when the mouse is right of centre,
			// negative when it is left.
			if (Input.mousePosition.x > Screen.width / 2 && newLoc.x < 0)
			{
				newLoc.x *= -1;
			}
			else if (Input.mousePosition.x < Screen.width / 2 && newLoc.x > 0)
			{
				newLoc.x *= -1;
			}
			Instance._popup.transform.position = newLoc;
		}
		else if (Application.loadedLevelName == "Gameplay")
		{
			Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if (Input.mousePosition.x < Screen.width
			    && Input.mousePosition.x > 0
			    && Input.mousePosition.y < Screen.height
			    && Input.mousePosition.y > 0
			    && GameModel.CurGameState() != GameState.GameStateType.victory
			    && GameModel.CurGameState() != GameState.GameStateType.defeat
			    && GameModel.CurGameState() != GameState.GameStateType.tie)
			{
				RaycastHit hit;
				// If nothing is under the cursor, the preview stays where it was.
				if (!Physics.Raycast(ray, out hit))
				{
					return;
				}
				
				// The angle to the surface normal minus 90 is the ray's elevation. Its sine sets
				// the distance along the ray that drops 71 units along the normal: at 30 degrees
				// the sine is 0.5, so the distance is 142.
				float angle = Vector3.Angle(ray.direction, hit.normal);
				angle -= 90;
				float length = Mathf.Sin(angle * Mathf.PI / 180);
				
				Vector3 newLoc = ray.GetPoint(71 / length);
				
				
				
				bool isHigh;
				// From the player camera, placement follows the owner of the last card shown: side
				// 0 goes high and others go low. From other camera positions, a mouse in the lower
				// half of the screen means high.
				if (CameraControl.curPosition == CameraControl.CameraPosition.Player)
				{
					if (popupSide == 0)
					{
						isHigh = true;
					}
					else
					{
						isHigh = false;
					}
				}
				else if (Input.mousePosition.y < Screen.height / 2)
				{
					isHigh = true;
				}
				else
				{
					isHigh = false;
				}
				
				// High lowers z by half the collider depth plus 4 and low raises it; x always
				// moves half the width plus 4 toward the mouse's half of the screen.
				if (isHigh)
				{
					newLoc.z -= _popup.gameObject.collider.bounds.size.z /2 + 4;
					if (Input.mousePosition.x < Screen.width / 2)
					{
						newLoc.x -= _popup.gameObject.collider.bounds.size.x/2 + 4;
					}
					else
					{
						newLoc.x += _popup.gameObject.collider.bounds.size.x/2 + 4;
					}
				}
				else
				{
					newLoc.z += _popup.gameObject.collider.bounds.size.z /2 + 4;
					if (Input.mousePosition.x < Screen.width / 2)
					{
						newLoc.x -= _popup.gameObject.collider.bounds.size.x/2 + 4;
					}
					else
					{
						newLoc.x += _popup.gameObject.collider.bounds.size.x/2 + 4;
					}
				}
				
				_popup.transform.position = new Vector3(newLoc.x, newLoc.y, newLoc.z);
				
				// Tilts the card by 90 minus the camera pitch.
				_popup.transform.rotation = Quaternion.Euler(90 - Camera.main.transform.rotation.eulerAngles.x, 0, 0);
			}
		}
	}

	public static void SetPopupLocation(Vector3 loc)
	{
		Instance._popup.transform.position = loc;
	}
	
	public static void Hide()
	{
		Instance._popup.SetActive(false);
	}
	
	public static void Show()
	{
		// Android, BB10, iPhone and WP8 builds never show the preview.
		if (Application.platform == RuntimePlatform.Android
		    || Application.platform == RuntimePlatform.BB10Player
		    || Application.platform == RuntimePlatform.IPhonePlayer
		    || Application.platform == RuntimePlatform.WP8Player)
		{ return; }
		if (Instance.delayCountdown > 0)
		{
			return;
		}
		Instance._popup.SetActive(true);
	}
	
	public static void SetPopup(int theCardNumberAndSet)
	{
		if (Instance.delayCountdown > 0)
		{
			return;
		}
		// This overload leaves popupSide unchanged.
		Instance._popup.GetComponent<BasicCard>().SetCard(theCardNumberAndSet);
		Show();
	}

	public static void SetPopup(ShadowEraCard card)
	{
		if (Instance.delayCountdown > 0)
		{
			return;
		}
		Instance._popup.GetComponent<BasicCard>().SetInfo(card);
		Instance.popupSide = card.ownerSide;
		Show();
	}

	/// <summary>
	/// Blocks SetPopup and Show for countdown seconds but does not hide a preview that is already
	/// visible.
	/// </summary>
	public static void Delay(float countdown)
	{
		Instance.delayCountdown = countdown;
	}
}
