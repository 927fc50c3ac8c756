/*
 * Lets a card be dragged vertically between the deck and library views of the deck builder.
 * OnPress opens and closes each gesture: if the card was released where it was pressed, the
 * release goes to DeckBuilderNGUI as a click, and otherwise Drop runs. During a drag, OnDrag moves
 * the card, raises its camera's depth and raycasts against the other area's collider to set isHit.
 * Drop then either hands the card to DeckBuilderNGUI and schedules its destruction, or tweens it
 * back to where the drag began. Update drives the delayed destroy.
 */
using UnityEngine;

/// <summary>
/// Makes the card it is attached to draggable between the deck and the library.
/// Make sure that the item has a collider for this to work.
/// </summary>

public class DragDropItemDeckBuilderNGUI : MonoBehaviour
{
	public bool inDeck;

	Transform mTrans;

	/// <summary>
	/// Local position captured once per drag in OnDrag and used by Drop to tween the card back.
	/// </summary>
	Vector3 oldPos;

	bool mIsDragging;

	Camera cameraDeck;

	Camera cameraLibrary;

	/// <summary>
	/// True when oldPos may be overwritten. OnDrag clears it after capturing, and Drop sets it
	/// again once no tween is running.
	/// </summary>
	bool savePos = true;

	bool isPressed;

	public GameObject DeckColider;

	public GameObject LibraryColider;

	bool isHit;

	Vector3 fistPos;

	float countRePos;

	void Start(){
		DeckColider = GameObject.Find("DeckColider");
		LibraryColider = GameObject.Find("LibraryColider");

		cameraDeck = GameObject.Find ("CameraDeck").GetComponent<Camera> ();
		cameraLibrary = GameObject.Find ("CameraLibrary").GetComponent<Camera> ();
	}

	void Drop()
	{
		// Turns off the target collider that OnDrag enabled on each move.
		if (inDeck) {
			GameObject.Find ("LibraryColider").GetComponent<BoxCollider> ().enabled = false;
		} else {
			GameObject.Find ("DeckColider").GetComponent<BoxCollider> ().enabled = false;
		}


		if (isHit) {
			doHit();
		} else {
			
			if (savePos == false) {
				sTween.moveTo (gameObject, 0.5f, 0, oldPos);
			}

			if (inDeck) {
				// Restores the depth that OnDrag raised to 10 while dragging.
				cameraDeck.depth = 2;
			} else {
				cameraLibrary.depth = 2;
			}

			if (sTween.IsMoving(gameObject) == false) {
				savePos = true;
			}
			DeckBuilderNGUI._CardIsMoving = false;
		}



	}

	private float timeUntilDestroy = 10f;
	private bool destroyNow = false;
	private float counterD = 0f; 

	public void doHit(){

		DeckBuilderNGUI._CardIsMoving = false;
		if (inDeck) {
			// A card in the deck is removed from it, and a library card is added to it. Either way
			// this object is then destroyed about 0.15 s later through DelayDestroyCard.
			DeckBuilderNGUI._RemoveCardInDeck (gameObject);
		} else {
			DeckBuilderNGUI._AddCardInDeck (gameObject);

		}

		Vector3 oldPos2 = mTrans.localPosition;
		oldPos2.z = 0;

		if(savePos==false){
			if (sTween.IsMoving(gameObject) == false) {
				sTween.moveTo (gameObject, 0.5f, 0, oldPos2);
			}
		}

		setDelayDestroy(0.15f);

	}

	void Awake () { mTrans = transform; }

	void OnDrag (Vector2 delta)
	{
		
		if (DeckBuilderNGUI._clicked ()) {
			return;
		}
		
		BasicCard script = (BasicCard)gameObject.GetComponent (typeof(BasicCard));
		
		int cardNumberAndSet = script.cardNumberAndSet;

		// Library cards only move if DeckBuilderNGUI._CheckCard allows their number.
		if (inDeck == false) {
				if (DeckBuilderNGUI._CheckCard (cardNumberAndSet) == false) {
					return;
			}
		}

		if (savePos == true) {
			if (sTween.IsMoving(gameObject) == false) {
				oldPos = mTrans.localPosition;
				if (inDeck) {
					cameraDeck.depth = 10;
				} else {
					cameraLibrary.depth = 10;
				}
				savePos = false;
			}
		}
		
		if (UICamera.currentTouchID > -2)
		{
			// The first drag call after a press only flattens z. Movement starts on the next call.
			if (!mIsDragging)
			{
				mIsDragging = true;
				Vector3 vTemp = mTrans.localPosition;
				vTemp.z = 0;
				mTrans.localPosition = vTemp;
			}
			else
			{
				DeckBuilderNGUI._CardIsMoving = true;
				// Only vertical motion is kept, scaled by screen height: on a 1240-pixel screen, a
				// 10-pixel drag moves the card 5 local units.
				delta = new Vector2(0, delta.y * (620f / Screen.height));
				mTrans.localPosition += (Vector3)delta;

				if (inDeck) {
					GameObject.Find ("LibraryColider").GetComponent<BoxCollider> ().enabled = true;
					// isHit reflects only the latest drag step, so Drop judges where the card was
					// last moved.
					if (PickObject (Input.mousePosition, cameraLibrary)) {
						isHit = true;
					} else {
						isHit = false;
					}

				} else {
					GameObject.Find ("DeckColider").GetComponent<BoxCollider> ().enabled = true;
					if (PickObject (Input.mousePosition, cameraDeck)) {
						isHit = true;
					} else {
						isHit = false;
					}

				}
			}
		}
		
	}

	
	public bool PickObject(Vector2 screenPos, Camera myCamera )	{
        Ray ray = myCamera.ScreenPointToRay(screenPos);
        RaycastHit hit;
		
        if  (Physics.Raycast(ray, out hit))
		{
			// Only the two area colliders count as hits; any other first hit returns false.
			if ( hit.collider.gameObject == LibraryColider) {
				return true;
			}
			if ( hit.collider.gameObject == DeckColider) {
				return true;
			}
		}
		
		return false;
		
	}
	
	void OnPress (bool isPressed)
	{
		if (isPressed == true) {
			fistPos = gameObject.transform.position;
		}

		if (sTween.IsMoving(gameObject) == false) {
			this.isPressed = isPressed;
		}

		mIsDragging = false;
		
		Collider col = collider;
		// While the card is pressed its own collider is off, so it is not the first hit of the
		// raycast in PickObject.
		if (col != null) col.enabled = !isPressed;

		if(isPressed){
			DeckBuilderNGUI._HideFilter();
		}else{
			DeckBuilderNGUI._ShowFilter();
		}

		DeckBuilderNGUI._fixotherCard(gameObject, isPressed);



		if(isPressed == false){

			// Exact equality with the press position decides click versus drop.
			if(fistPos==gameObject.transform.position){
				DeckBuilderNGUI._ClickCard(gameObject);
			}else{
				Drop();
			}
		}
	}
	
	void Update(){
		DelayDestroyCard ();
		returnPosition ();

	}

	void returnPosition(){
		if (isPressed) {
			return;
		}
		if (sTween.IsMoving (gameObject) == false) {
			countRePos = Time.deltaTime;
		} else {
			countRePos = 0f;
		}

		if (countRePos > 2f) {
			// Cards outside local y 0..7 are tweened back to oldPos x/z at y 0.
			if(gameObject.transform.localPosition.y>7f || gameObject.transform.localPosition.y<0){
				Debug.LogError("returnPositon");
				sTween.moveTo(gameObject,0.5f,0,new Vector3(oldPos.x,0,oldPos.z));
			}
		}
	}

	void DelayDestroyCard(){
		if (destroyNow == false) {
			return;
		}

		counterD += Time.deltaTime;
		// Runs once setDelayDestroy has set destroyNow; with doHit's 0.15, destruction happens on
		// the first frame where the accumulated delta time reaches 0.15 s.
		if (counterD >= timeUntilDestroy) {
			counterD = 0f;
			Debug.Log("destroy"+gameObject.name);
			Destroy(gameObject);
		}
	}

	void setDelayDestroy(float _timeUntilDestroy){
		destroyNow = true;
		timeUntilDestroy = _timeUntilDestroy;
	}
}
