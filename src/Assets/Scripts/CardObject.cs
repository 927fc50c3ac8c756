/*
 * Drives one card object on the table: each frame it picks which face is visible from the card's
 * parent and z rotation, and it enlarges the attack and health numbers while the card sits exactly
 * on its board slot. Press, hover and drag messages arrive through OnPress, OnHover and OnDrag;
 * OnMouseDown and OnMouseUp then enable or disable the attached UIDragCard, tween the card, and on
 * release decide by game state whether to sacrifice, cast, pick a target or send the card back.
 * StartingDrag chooses between attack, cast and ability from where the card sits in GameModel, and
 * it spawns a Targeting prefab as a child of the card. The removal methods later find that child
 * by name. State is shared through static GameManager fields (isCardDraging, cardDragingObj) and
 * GameModel.gameData fields such as isAttacking, isAbility, targetsPicked and highlightedCards, so
 * the order of these handlers matters.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;


public class CardObject : MonoBehaviour 
{
	
	
	
	 /// <summary>
	 /// Game data for this card; every GameModel lookup in this class uses it as the key.
	 /// </summary>
	 public ShadowEraCard cardScript;
	 /// <summary>
	 /// Assigned to this transform in OnMouseDown and OnMouseUp; Update's drag check, DidCardMove
	 /// and StartTargetingLines read it, so they depend on a press having set it first.
	 /// </summary>
	 private Transform cardTran;
	/// <summary>
	/// Last zoom state that AutoZoomNumbers applied; number layout is rewritten only when the newly
	/// computed value differs from it.
	/// </summary>
	public bool currentlyZoomed;
	 /// <summary>
	 /// True from a press on a highlighted hand card on side 0 until release, loss of all mouse and
	 /// touch input, or a move of more than 20 units, when Update turns the press into a drag.
	 /// </summary>
	 private bool onPress;
	 /// <summary>
	 /// Position at press time: world position for root cards, local position for cards parented to
	 /// another card. OnMouseUp tweens the card back here.
	 /// </summary>
	 private Vector3 firstClickPos;
	 /// <summary>
	 /// Euler angles saved before the press tween straightens the card; restored when a drop sends
	 /// the card back.
	 /// </summary>
	 private Vector3 firstRotation;	
	 /// <summary>
	 /// Cleared on each press; when set, OnMouseUp treats the release as a click rather than a
	 /// drop.
	 /// </summary>
	 private bool ignoreDrag;
	 /// <summary>
	 /// UIDragCard on this object, switched on and off to allow or forbid dragging; looked up
	 /// lazily with GetComponent.
	 /// </summary>
	 private UIDragCard dragScript;
	 /// <summary>
	 /// Seconds left before Update may re-enable dragScript; set by BlockDragCard and zeroed by
	 /// UnBlockDragCard.
	 /// </summary>
	 private float blockDragCountDown; 
	
	//Used for card Numbers
	Transform cardFront;
	/// <summary>
	/// These child transforms are found by name on the first Update that sees them null and then
	/// cached; health and attack hold the numbers, and the two _bg_zoom children hold the icons
	/// behind them.
	/// </summary>
	Transform cardBack;
	Transform health;
	Transform attack;
	Transform healthBG;
	Transform attackBG;
	/// <summary>
	/// DelayedLoadTexture on the "Card Front" child, fetched in Awake so the field is filled before
	/// any Start method runs.
	/// </summary>
	public DelayedLoadTexture delayedLoadTextureScript;
	/// <summary>
	/// Most recent Targeting instance made by StartTargetingLines; DestroyCurrentTargetingLine
	/// removes only the child that matches it.
	/// </summary>
	public GameObject CurrentTargetingLine;
	
	
	public void Awake()
	{
		delayedLoadTextureScript = transform.Find("Card Front").GetComponent<DelayedLoadTexture>();
	}
	 
	 // Use this for initialization
	public void Start ()
	{	
		HideTransform("AbilityExhausted");
		HideTransform("AbilityExhaustedFull");
		HideTransform("ShadowEnergy");
		// A z rotation within 0.1 degrees of 180 means the card lies face down toward the
		// opponent, so only the back stays active; any other angle hides the back. Update
		// re-checks this every frame.
		if(Mathf.Abs(gameObject.transform.localEulerAngles.z - 180) < 0.1f)
		{
			HideTransform("Card Front");
		}
		else
		{
			HideTransform("Card Back");
		}
	}
	
	void HideTransform(string transformName)
	{
		
		// A missing child is skipped, so a prefab without one of these names does not throw here.
		Transform tran = transform.Find(transformName);
		if(tran)
		        tran.gameObject.SetActive(false);
		
	}
	
	 void Update () 
	{
        // Fallback for a lost release: if the press is still flagged but no mouse button or touch
        // is down, the press is dropped so later movement is not read as a drag.
        if (onPress && !Input.GetMouseButton(0) && Input.touchCount == 0)
        {
            Debug.LogWarning("Card didn't get MouseUp, aborting drag");
            onPress = false;
        }

        // More than 20 world units from the press point turns the press into a drag; onPress is
        // cleared first so this runs once per press. Example: press at (0,0,0), the press tween
        // lifts the card to (0,10,0), distance 10, no drag; at (20,10,0) the distance is about
        // 22.4 and the drag starts.
        if (onPress && (Vector3.Distance(cardTran.position, firstClickPos) > 20f))
        {
            onPress = false;
            GameManager.isCardDraging = true;
            Popup.Hide();
            GameManager.cardDragingObj = this.gameObject;

            // Outside the action state the global drag flags are still set, but no attack, cast or
            // ability begins.
            if (GameModel.CurGameState() == GameState.GameStateType.action)
            {
                StartingDrag(cardScript);
            }
        }

        // Counts down the block from BlockDragCard; when it reaches zero, dragging comes back only
        // for a card still in hand and not attached to another card. Blocked allies and the hero
        // stay undraggable until something else enables them.
        if (blockDragCountDown > 0f)
        {
            blockDragCountDown -= Time.deltaTime;

            if (blockDragCountDown <= 0f)
            {
                if (dragScript != null && GameModel.HandContains(cardScript) && transform.parent == null)
                {
                    dragScript.enabled = true;
                }
            }
        }

        // A highlighted hand card at the root has its drag script switched on every frame,
        // whatever the countdown says.
        if (cardScript.isHighlighted && transform.parent == null && GameModel.HandContains(cardScript) )
        {
            if (dragScript == null)
            {
                dragScript = gameObject.GetComponent<UIDragCard>();
            }
            if (dragScript != null )
            {
                dragScript.enabled = true;
            }
        }
		
		// Face rule per frame: a parented card shows both faces, z near 0 shows only the front, z
		// near 180 only the back, and any angle between (a card flipping on its way from the deck)
		// shows both so it looks whole mid-rotation.
		if((bool)gameObject)
		{
			if(cardFront == null)
			{
				cardFront = gameObject.transform.Find("Card Front");
			}
			if(cardBack == null)
			{
				cardBack = gameObject.transform.Find("Card Back");
			}
			if(health == null)
			{
				health = gameObject.transform.Find("health");
			}
			if(attack == null)
			{
				attack = gameObject.transform.Find("attack");
			}
			if(healthBG == null)
			{
				healthBG = gameObject.transform.Find("health_bg_zoom");
				// The default icons are loaded once, when the background is first found;
				// UpdateIcons may swap them later by card type.
				healthBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_health");
			}
			if(attackBG == null)
			{
				attackBG = gameObject.transform.Find("attack_bg_zoom");
				attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_sword");
			}
			
			if(gameObject.transform.parent != null)
			{
				//Face card in dual player mode
				cardFront.gameObject.SetActive(true);
				cardBack.gameObject.SetActive(true);	
			}
			else if(Mathf.Abs(gameObject.transform.localEulerAngles.z) < 0.1f)
			{
				//Card that is facing upwards (towards player)
				cardFront.gameObject.SetActive(true);
				cardBack.gameObject.SetActive(false);
				
			}
			else if(Mathf.Abs(gameObject.transform.localEulerAngles.z - 180) < 0.1f)
			{	
				//Card that is facing other player
				cardFront.gameObject.SetActive(false);
				cardBack.gameObject.SetActive(true);
			}
			else
			{
				//Cards that are in transit to player's hand form deck.
				cardFront.gameObject.SetActive(true);
				cardBack.gameObject.SetActive(true);
			}
			// Runs after the faces are settled, so zooming acts on the current frame's state.
			AutoZoomNumbers();
			
		}
	}
	/// <summary>
	/// Blocks only hand cards, allies or the first hero. Example: BlockDragCard(0.5f) on release,
	/// Update subtracts deltaTime, and at 60 frames per second drag returns to a hand card about 30
	/// frames later.
	/// </summary>
	void BlockDragCard(float blockTime)
	{
		//because of clunkiness with OnDrag() functionality, must allow that script to run after clicking for a bit before the 
		//script is disabled.
		if (GameModel.HandContains(cardScript) || GameModel.AlliesContains(cardScript) ||(GameModel.GetFirstHero() == cardScript))
		{
			blockDragCountDown = blockTime;
			if (dragScript != null)
            {
                dragScript.enabled = false;
            }
		}
	}
	/// <summary>
	/// Immediate counterpart of BlockDragCard with the same ownership test: clears the countdown
	/// and re-enables drag at once.
	/// </summary>
	void UnBlockDragCard()
	{
		if (GameModel.HandContains(cardScript) || GameModel.AlliesContains(cardScript) ||(GameModel.GetFirstHero() == cardScript))
		{
			blockDragCountDown = 0f;
			if (dragScript != null)
				dragScript.enabled = true;
		}
	}
	 /// <summary>
	 /// Presses that land on a UI button, or come while GameManager.buttonPressCountdown is
	 /// running, are dropped whole, so neither the down nor the up handler runs for them.
	 /// </summary>
	 void  OnPress ( bool isPressed  ){

            if (GameManager.Instance.IsButtonTap(GameManager.lastMousePos) || GameManager.buttonPressCountdown > 0)
                return;

            if (isPressed)
            {
                OnMouseDown();
            }
            else
            {
				OnMouseUp();
            }
	}
	
	 /// <summary>
	 /// Forwards hover in and out to Gameplay, which handles the hover response; no state is kept
	 /// here.
	 /// </summary>
	 void  OnHover ( bool isOver  ){
			
		
        if (isOver)
        {
            Gameplay.Instance.OnMouseOver(this.gameObject);
        }
        else
        {
            Gameplay.Instance.OnMouseOut(this.gameObject);
        }
		
	}
	
	
	/// <summary>
	/// Only allies, the first hero and items can start a drag here; hand cards start theirs in
	/// Update through the 20 unit distance check. While a card is being shown (clickedCard set),
	/// drag is switched off and nothing else happens.
	/// </summary>
	void OnDrag()
	{
		if (Gameplay.Instance.clickedCard != null)
		{
			dragScript.enabled = false;
			return;
		}
		//only allows allies, heros, and items to be moved.  all other cards cast from hand
		if (GameModel.AlliesContains( cardScript ) ||( GameModel.GetFirstHero() == cardScript) || GameModel.ItemsContains(cardScript))
		{
			if(!cardScript.isHighlighted)
			{
				return;
			}
			// The card must be cancelable, in hand, or able to attack.
			if(!cardScript.CanBeCanceled() && !GameModel.HandContains(cardScript) && !cardScript.CanAttack())
				return;
			// Only one attack or ability can be in progress at a time.
			if (GameModel.gameData.isAttacking || GameModel.gameData.isAbility)
				return;
			
			//can't drag your hero if he can't attack or use an ability
			ShadowEraCard tmpHero = GameModel.GetHero();
			// A hero without a weapon is draggable only to use an ability that has at least one
			// target; with a weapon it needs positive weapon attack and CanAttack.
			if (tmpHero == cardScript && GameModel.GetWeapon(tmpHero) == null)
			{
				int numberOfTargets = 0;
				if (cardScript.CanUseAbility())
					numberOfTargets = cardScript.NumberOfAbilityTargets();
				if (numberOfTargets == 0)
					return;
			}
			if (tmpHero == cardScript && GameModel.GetWeapon(tmpHero) != null)
			{
				ShadowEraCard weaponCard = GameModel.GetWeapon(tmpHero);
				if (weaponCard.attack <= 0 || ! tmpHero.CanAttack())
					return;
			}
			// An existing Targeting child means a drag is already under way.
			if ( transform.Find("Targeting(Clone)") != null)
				return;
			
			//items without ability targets, or whose targets lie in the graveyard or deck, can't be dragged
			if (GameModel.ItemsContains( cardScript ))
			{
				int numberOfTargets = cardScript.NumberOfAbilityTargets();
				// Only the first ability target is checked for lying in the graveyard or the deck.
				if (numberOfTargets == 0 || (cardScript.GetAbilityTargets().Count > 0 && (GameModel.GraveyardContains(cardScript.GetAbilityTargets()[0]) || 
					GameModel.DeckContains(cardScript.GetAbilityTargets()[0]))))
					return;
			}
			// The card is marked as the global drag object and popups are closed before
			// StartingDrag chooses the action.
			dragScript.enabled = false;
			GameManager.isCardDraging = true;
			Popup.Hide();
			GameManager.cardDragingObj = this.gameObject;
			
			//do startdrag thing on first drag
			if (GameModel.CurGameState() == GameState.GameStateType.action)
			{
				StartingDrag(cardScript);
			}
		}
	}
	
	/// <summary>
	/// Popups are blocked for half a second and a Targeting prefab is spawned at cardTran and
	/// parented to this card, so the name-based removal methods can find it; cardTran must already
	/// be set by a press.
	/// </summary>
	public void StartTargetingLines()
	{
		Gameplay.Instance.BlockPopups(0.5f);
		this.dragScript.enabled = false;
		GameObject cardObj = Instantiate(Resources.Load("Targeting"), cardTran.position, Quaternion.Euler(Vector3.zero)) as GameObject;
		cardObj.transform.parent = this.transform;
		// From the second picked target onward the origin particles stop emitting.
		if (GameModel.gameData.targetsPicked > 1)
			cardObj.GetComponent<RayCastMouseDrag>().Origin.gameObject.GetComponent<ParticleSystem>().enableEmission=false;
		this.CurrentTargetingLine = cardObj;
		
		// An attack recolours the target and origin particles and three LineRenderer materials, so
		// the prefab must carry at least three materials.
		if(GameModel.gameData.isAttacking)
		{
			cardObj.transform.FindChild("target").particleSystem.startColor = new Color (0.8823529f, 0.3960784f, 0.3960784f, 0.4196078f);				
			cardObj.transform.FindChild("origin").particleSystem.startColor = new Color (0.8823529f, 0.3960784f, 0.3960784f, 0.4196078f);
			cardObj.GetComponent<LineRenderer>().materials[0].color= new Color (0.6627451f, 0.6117647f, 0.6117647f, 0.8784314f);
			cardObj.GetComponent<LineRenderer>().materials[1].color= new Color (0.4627451f, 0f, 0f, 1f);
			cardObj.GetComponent<LineRenderer>().materials[2].color= new Color (0.6901961f, 0.1529412f, 0.1529412f, 0.2784314f);
		}
	}
	
	 void  OnMouseDown (){
		
        // The attacker pressed again in target state, with targets still needed and no card shown,
        // gets a new targeting line and returns before any drag state is reset.
        if (GameModel.gameData.attacker == cardScript && GameModel.CurGameState() == GameState.GameStateType.target && GameModel.gameData.targetsNeeded > 0 &&
		    GameModel.game.clickedCard == null )
		{
			cardTran = transform;
			if (dragScript == null)
				dragScript = gameObject.GetComponent<UIDragCard>();
			StartTargetingLines();
            return;
		}

        // Fetched again on every normal press.
        dragScript = gameObject.GetComponent<UIDragCard>();


        onPress = false;
		ignoreDrag = false;
		GameManager.isCardDraging = false;
		cardTran = transform;
		
        // Root cards only; of these, only hand cards may have drag enabled, and only when
        // highlighted, no card is being shown, and the card is not a pending target of the current
        // attacker.
        if (cardTran.parent == null)
        {
            if (dragScript)
            {
                if (GameModel.HandContains(cardScript))
                {
                    if (Gameplay.Instance.clickedCard != null)
                    {
                        dragScript.enabled = false;
                        Debug.Log("ignored mousedown on " + cardScript.GetCardName() + " because card is being shown");
                    }
                    else if (!cardScript.isHighlighted)
                    {
                        dragScript.enabled = false;
                    }
                    else if (!cardScript.CanBeCanceled() && !GameModel.HandContains(cardScript))
                    {
                        dragScript.enabled = false;
                    }
                    else if (cardScript.isHighlighted && GameModel.gameData.attacker != null
                        && GameModel.gameData.attacker.GetTargets().Contains(cardScript)
                        && GameModel.CurGameState() == GameState.GameStateType.target)
                    {
                        dragScript.enabled = false;
                    }
                    else
                    {
                        // Straightens the card and lifts it 10 units on y, each over 0.2 s after a
                        // 0.1 s delay; firstRotation is saved just before so a drop can restore
                        // it.
                        dragScript.enabled = true;
                        firstRotation = cardTran.eulerAngles;
                        sTween.rotateTo(gameObject, 0.20f, 0.1f,
                                0f, 0f, 0f);

                        // small oprofite when clicked on a card.
                        sTween.moveBy(gameObject, 0.20f, 0.1f, 
                                0f, 10f, 0f);

                        // Only side 0 arms the press, so Update's distance check starts drags only
                        // for that side.
                        if (GameModel.CurSide() == 0)
                        { onPress = true; }


                        
                    }
                }



                else
                {
                    dragScript.enabled = false;
                }
            }
            // Root cards store their world position at the press.
            firstClickPos = cardTran.position;

        }
        else
        {
            if (dragScript)
            {
                dragScript.enabled = false;
            }
            // Cards parented to another card never get drag enabled and store their local
            // position.
            firstClickPos = cardTran.localPosition;
        }
	}
		
		 /// <summary>
		 /// Release order: clear the press, clear the global drag only if this object owns it, then
		 /// decide between click and drop. It counts as a click when there is no drag script, drag
		 /// is off, ignoreDrag is set, or the card moved no more than 10 times the GUI scale,
		 /// unless a Targeting child exists, in which case it is handled as a drop.
		 /// </summary>
		 void  OnMouseUp (){

						
			// Attachments have their running tweens stopped on release.
			if(cardTran != null && cardScript.cardSubType == CardSubTypeEnum.Attachment)
			{
				sTween.stop(cardTran.gameObject);
			}
			
			onPress = false;
			
			 if(this.gameObject == GameManager.cardDragingObj){
			 	GameManager.isCardDraging = false;
				GameManager.cardDragingObj = null;
			 }
        	
		
			cardTran = transform;
		if (dragScript == null)
		{
			Gameplay.Instance.CardClick(cardScript);
			BlockDragCard(0.5f);
			return;
		}
		if (!dragScript.enabled || ignoreDrag || (!DidCardMove()))
		{
			if ((transform.Find( "Targeting(Clone)") == null))
			{
				sTween.stop(cardTran.gameObject);
				Gameplay.Instance.CardClick(cardScript);
				BlockDragCard(0.5f);
				return;
			}
		}
				
		// From here the release is a drop; back marks that the card should return to its press
		// pose.
		dragScript.enabled = false;
		bool back = false;
		
		// Sacrifice drop zone is a box of plus or minus 16 in x and 24 in z around resource slot
		// (0,0). Example: slot at (100,0,50), drop at (110,0,70) sacrifices; drop at (120,0,70)
		// goes back.
		if (GameModel.CurGameState() == GameState.GameStateType.sacrifice )
		{
			if (GameModel.gameData.highlightedCards.Contains(cardScript))
			{
					Vector3 pos = cardTran.position;
					Vector3 origPos = Playmat.ResourcesLocation(0,0);
					if (pos.x <= origPos.x + 16 && pos.x >= origPos.x - 16 && pos.z <= origPos.z + 24 && pos.z >= origPos.z - 24)
					{
						GameManager.RecordMove(GameManager.MoveTypeEnum.sacrifice, cardScript);
						Gameplay.Instance.controllers[0].SacrificeCard(cardScript);
					}
					else
						back = true;		
			}
			else
			{
					back = true;
			}	
		}
		else if (GameModel.CurGameState() == GameState.GameStateType.action)
		{
			// Releasing the hero in the action state is always a click that opens its panel.
			bool didClick = false;
			
			//clicking on hero should display panel
			if (GameModel.GetHero() != null &&GameModel.GetHero() == cardScript)
			{
				Gameplay.Instance.CardClick(cardScript);
				BlockDragCard(0.5f);
				didClick = true;
			}
			
			//If not a click, then check to see if it is a drag
			if (!didClick)
			{
			
				//check if card was dragged to they Boost Area
				if (GameModel.gameData.highlightedCards.Contains(cardScript))
				{
					//only cards from hand can be played from cast position.  Otherwise display panel for card.
					if ((GameModel.HandContains(cardScript))) 
					{
						//card dropped in hero zone position for casting 
						Vector3 pos = cardTran.position;
						// Fixed cast zone: x from -121 to 52 and z from -128 to -10 in world
						// units. Example: (0,y,-50) casts; (60,y,-50) goes back.
						if (pos.x <= 52 && pos.x >= -121 && pos.z <= -10 && pos.z >= -128)
						{
							GameManager.RecordMove(GameManager.MoveTypeEnum.cast, cardScript);
							Gameplay.Instance.controllers[0].Cast(cardScript);
						}
						else
							back = true;
					}
					else
					{
						Gameplay.Instance.CardClick(cardScript);	
						BlockDragCard(0.5f);
					}
				}
				else
				{
					back = true;
				}
			}
		
		}
		else if (GameModel.CurGameState() == GameState.GameStateType.target && cardScript == GameModel.gameData.attacker)
		{
			// Attacker released in target state: the pointer ray picks the target among
			// highlighted cards, never the attacker itself or its attachments.
			if (GameModel.gameData.highlightedCards.Count > 0)
			{
				// Multiple-target mode after at least one pick also skips cards already in
				// _targetList and requires the candidate to be highlighted.
				if (GameModel.gameData.isMultipleTargets && GameModel.gameData.targetsPicked > 0)
				{
						//shoot a raycast ray into scene, if its on card, then it becomes target
						Ray ray;

                        // The first touch wins over the mouse position.
                        if (Input.touchCount > 0)
                        {
                            var touch = Input.GetTouch(0);
                            ray = Camera.main.ScreenPointToRay(touch.position);
                        }
                        else
                        {
                            ray = Camera.main.ScreenPointToRay(Input.mousePosition);            		
                        }

                        RaycastHit[] hits = Physics.RaycastAll(ray);
            

						// numberOfHits counts ray hits that matched a candidate, at most one per
						// hit because of the break; position keeps the index of the last match.
						int numberOfHits = 0;
						int position = 0;
	
						//some targeting is multiple targeting, so we must have try at least all parent and child objects of item collided with by raycast
						//otherwise the line and ray originates from and targets parent or child object, and messes up targeting (line doesn't go away etc.
						for (int i = 0; i < hits.Length; i++ )
						{
							for (int j = 0; j < GameModel.gameData.highlightedCards.Count; j++ )
							{					
								if (GameModel.gameData.highlightedCards[j].gameObject != this.gameObject)
								{
									//attachments are not allowed to be targets of their parent
									List<ShadowEraCard> targetsAttachedToScript = new List<ShadowEraCard>(cardScript.attachedCards);
									bool isAttached = false;
									if (targetsAttachedToScript.Count > 0)
									{
										foreach(ShadowEraCard card in targetsAttachedToScript)
										{
											if (card.gameObject == GameModel.gameData.highlightedCards[j].gameObject)
												isAttached = true;
										}
									}
									if (!isAttached && GameModel.gameData.highlightedCards[j].gameObject == hits[i].collider.gameObject &&
										GameModel.gameData.highlightedCards[j].isHighlighted && !_targetList.Contains(GameModel.gameData.highlightedCards[j]))
									{
										numberOfHits ++;
										position = j;
										break;
									}
								}
							}
						}
						
						//if user hits white space then attacker must be yunzai or otherwise not a target, remove range lines 					
						if (numberOfHits == 0)
						{
							foreach(Transform child in transform)
							{
								if (child.gameObject.name.Contains("Targeting") && CurrentTargetingLine == child.gameObject && GameModel.game.clickedCard == null)
								{
									Destroy(child.gameObject);
								}
							}
						}
						else if (numberOfHits == 1)
						{
							Debug.Log("mouse up and target chosen.");
							// Exactly one match sets the target; two or more matches do nothing in
							// this branch.
							GameModel.SetTarget(GameModel.gameData.highlightedCards[position], true);
						}
				}
				else
				{
					Debug.Log("not multiple targets and not one picked already");
					Ray ray;
					if (Input.touchCount > 0)
						ray = Camera.main.ScreenPointToRay(Input.GetTouch(0).position);
					else
						ray = Camera.main.ScreenPointToRay(Input.mousePosition);

					RaycastHit[] hits = Physics.RaycastAll(ray);
					int numberOfHits = 0;
					int position = 0;
					// Set when the ray also hits the attacker; that shows the card and ends the
					// release whatever else was hit.
					bool selfClick = false;

					foreach (RaycastHit hit in hits)
					{
						if (hit.collider.gameObject == gameObject)
							selfClick = true;

						for (int j = 0; j < GameModel.gameData.highlightedCards.Count; j++)
						{
							ShadowEraCard candidate = GameModel.gameData.highlightedCards[j];
							if (candidate.gameObject == gameObject)
								continue;

							//attachments are not allowed to be targets of their parent
							bool isAttached = false;
							foreach (ShadowEraCard attachedCard in cardScript.attachedCards)
							{
								if (attachedCard.gameObject == candidate.gameObject)
									isAttached = true;
							}
							if (!isAttached && candidate.gameObject == hit.collider.gameObject)
							{
								numberOfHits++;
								position = j;
								break;
							}
						}
					}

					if (selfClick)
					{
						Debug.Log("selfClick");
						Gameplay.Instance.ShowCard(cardScript);
						return;
					}

					if (numberOfHits == 0)
					{
						// With no hit, an attacker still waiting for placement (ally not yet among
						// allies, item not among items, an ability aimed at an attachment, or a
						// first target in graveyard or deck) returns to the cast position and
						// keeps targeting.
						ShadowEraCard attacker = GameModel.gameData.attacker;
						//cards still waiting to be placed go back to the cast position
						if ((attacker.cardType == CardTypeEnum.Ally && !GameModel.AlliesContains(attacker)) ||
							(attacker.cardType == CardTypeEnum.Item && !GameModel.ItemsContains(attacker)) ||
							(attacker.cardType == CardTypeEnum.Ability && attacker.GetTargets()[0].cardSubType == CardSubTypeEnum.Attachment) ||
							GameModel.GraveyardContains(attacker.GetTargets()[0]) || GameModel.DeckContains(attacker.GetTargets()[0]))
						{
							attacker.cardScript.MoveToCastPosition();
							return;
						}

						// Cast from a button: only the line is removed and targeting stays open.
						if (GameModel.gameData.castedFromButton)
						{
							DestroyCurrentTargetingLine();
							return;
						}

						// Otherwise the cast is cleared before the controller cancels targeting.
						GameModel.gameData.castedFromButton = false;
						GameModel.gameData.CastedCard = null;
						Gameplay.Instance.controllers[0].CancelTargeting();
						DestroyCurrentTargetingLine();
					}
					else if (numberOfHits == 1)
					{
						GameModel.SetTarget(GameModel.gameData.highlightedCards[position], true);
					}
					else if (GameModel.GraveyardContains(GameModel.gameData.highlightedCards[position]))
					{
						if (Gameplay.Instance.playerGraveyard != null)
							Gameplay.Instance.playerGraveyard.SendMessage("OnMouseDown");
					}
					else if (GameModel.gameData.highlightedCards[position].gameObject.transform.parent != null)
					{
						Transform parentCard = GameModel.gameData.highlightedCards[position].gameObject.transform.parent;
						Gameplay.Instance.CardClick(parentCard.GetComponent<CardObject>().cardScript);
					}
				}
			}
			else
					back = true;		
				
			
		}
		else if (this.cardTran.parent == null)
		{
			// In any other state a root card goes back.
			back = true;
		}
		
		if (back)
		{
			// In target state the card is left where it was dropped.
			if (GameModel.CurGameState() == GameState.GameStateType.target)
				return;
			// Moves back over 0.1 s, restores rotation at once, and blocks drag for 0.1 s.
			sTween.moveTo(gameObject, 0.1f, 0f, firstClickPos);
			sTween.rotateTo(gameObject, 0f, 0f, firstRotation );
			BlockDragCard(0.1f);
		}
		
	}
	
	/// <summary>
	/// Removes only the child recorded in CurrentTargetingLine; other Targeting children stay.
	/// </summary>
	void DestroyCurrentTargetingLine()
	{
		foreach(Transform child in transform)
		{
			if (child.gameObject.name.Contains("Targeting") && CurrentTargetingLine == child.gameObject)
				Destroy(child.gameObject);
		}
	}
	
	
	/// <summary>
	/// Acts only for highlighted input cards when no attack is in progress, and not while a
	/// multiple-target cast already has a pick. Hand cards cast; allies attack if CanAttack; the
	/// hero with a weapon attacks when the weapon's attack is positive and the hero can attack. Any
	/// non-hand card that can use an ability sets the ability flag, but an attack takes priority.
	/// </summary>
	void StartingDrag(ShadowEraCard card)
	{
		
		
		
		//don't do anything if this is not an input card
		if (!GameModel.gameData.highlightedCards.Contains(card) || GameModel.gameData.isAttacking)
			return;
		
		//if last mouseup resulted in card being cast and still requiring targeting then don't start new drag
		if (GameModel.CurGameState() == GameState.GameStateType.target && GameModel.gameData.isMultipleTargets && GameModel.gameData.targetsPicked > 0)
			return;
		
		//determine what actions player is able to do upon input of card.
		bool cast = false;
		bool attack = false;
		bool ability = false;
		
		//players hero
		ShadowEraCard playerHero = GameModel.GetHero();
		
		if (GameModel.HandContains(card))
		{
			cast = true;
		}
		else if (GameModel.AlliesContains(card))
		{
			if (card.CanAttack())
				attack = true;
		}
		else if (playerHero == card && GameModel.GetWeapon(playerHero) != null)
		{
			ShadowEraCard weaponCard = GameModel.GetWeapon(playerHero);
			if (weaponCard.attack > 0 && playerHero.CanAttack())
				attack = true;
		}
		
		
		if (card != null && !GameModel.HandContains(card) && card.CanUseAbility())
		{
			ability = true;
		}
		
		// Written before acting, so OnDrag's attacking and ability guards block a second start.
		GameModel.gameData.isAttacking = attack;
		GameModel.gameData.isAbility = ability;
		
		if (attack)
		{
			GameManager.RecordMove(GameManager.MoveTypeEnum.attack, card);
			Gameplay.Instance.controllers[0].StartAttack(card );		
			StartTargetingLines();
		}
		else if(cast) 
		{
			// Hand cards without targets start nothing here; they are cast by dropping them in the
			// cast zone in OnMouseUp.
			if (card.NumberOfTargets() > 0) 
			{			
				GameManager.RecordMove(GameManager.MoveTypeEnum.cast, card);
				GameModel.gameData.isAttacking = false;
				GameModel.gameData.isAbility = false;
				GameModel.gameData.castedFromButton = false;
				Gameplay.Instance.controllers[0].Cast(card);
				
				// A line is drawn only when the first target is not an attachment and does not lie
				// in the graveyard or the deck.
				if (card.GetTargets().Count > 0 && card.GetTargets()[0].cardSubType != CardSubTypeEnum.Attachment
					&&  !GameModel.GraveyardContains(card.GetTargets()[0]) && !GameModel.DeckContains(card.GetTargets()[0]))
				StartTargetingLines();
			}
		}
		else if (ability)
		{
			GameManager.RecordMove(GameManager.MoveTypeEnum.cast, card);
			GameModel.gameData.isAttacking = false;
			GameModel.gameData.isAbility = true;
			GameModel.gameData.castedFromButton = false;
			Gameplay.Instance.controllers[0].Cast(card);			
			if(card.GetTargets().Count > 0 && card.GetTargets()[0].cardSubType != CardSubTypeEnum.Attachment
					&&  !GameModel.GraveyardContains(card.GetTargets()[0]) && !GameModel.DeckContains(card.GetTargets()[0]))
			StartTargetingLines();
		}
		
	}
	
	
	 /// <summary>
	 /// The threshold grows with GUI scale: at scale 2 the card must have moved more than 20 units
	 /// from firstClickPos.
	 /// </summary>
	 bool DidCardMove(){
		int scale = GameManager.GetGUIScale();
		float dist = Vector3.Distance(cardTran.position, firstClickPos);
		return ( dist > 10*scale );
	}
	
	 /// <summary>
	 /// Targets already picked by this card in multiple-target mode; they are skipped by later hits
	 /// and cleared by UnhighlightTargetedCards after being unhighlighted.
	 /// </summary>
	 public List<ShadowEraCard> _targetList = new List<ShadowEraCard>();
	
	/// <summary>
	/// Removes every Targeting child, unlike DestroyCurrentTargetingLine.
	/// </summary>
	public void RemoveTargetingLines()
	{
		foreach(Transform child in transform)
		{
			if (child.gameObject.name.Contains("Targeting"))
				Destroy(child.gameObject);
			
		}
	}
	
	public void UnhighlightTargetedCards()
	{
		foreach(ShadowEraCard card in _targetList)
		{
			card.HighlightCard(false);
		}
		_targetList.Clear();
	}
	
	public void RemoveTargetingLinesAi()
	{
		StartCoroutine(_RemoveTargetingLinesCoroutine());
	}
	
	/// <summary>
	/// After 0.1 s it clears the cast card, removes all lines, unhighlights and empties the current
	/// side's controller target list, and unhighlights this card.
	/// </summary>
	IEnumerator _RemoveTargetingLinesCoroutine()
	{
		yield return new WaitForSeconds(0.1f);
		GameModel.gameData.CastedCard = null;
		if(gameObject != null)
		{
			this.RemoveTargetingLines();
			foreach(ShadowEraCard card in GameModel.game.controllers[GameModel.CurSide()].targetList)
			{
				card.HighlightCard(false);
			}
			GameModel.game.controllers[GameModel.CurSide()].targetList.Clear();
			this.cardScript.HighlightCard(false);
		}
	}
	
	public void CreateDelayedTargetingLine(ShadowEraCard target)
	{
		StartCoroutine(_createDelayedTargetingLine(target));
	}
	IEnumerator _createDelayedTargetingLine(ShadowEraCard target)
	{
		// After 0.4 s the line is made only if targets are still needed; it is parented to this
		// card, put on the blockTargeting layer, and its end is set above the target by YOffSet.
		yield return new WaitForSeconds(0.4f);
		if(GameModel.gameData.targetsNeeded > 0)
		{
			GameObject targeting = Instantiate(Resources.Load("Targeting"), gameObject.transform.position, Quaternion.Euler(Vector3.zero)) as GameObject;
		    targeting.transform.parent = gameObject.transform;
			targeting.gameObject.layer = LayerMask.NameToLayer("blockTargeting");
			RayCastMouseDrag script = targeting.GetComponent<RayCastMouseDrag>();
			script.Target.position = target.gameObject.transform.position + new Vector3(0f, script.YOffSet, 0f);
			if(GameModel.gameData.targetsPicked > 1)
			{
				targeting.GetComponent<RayCastMouseDrag>().Origin.gameObject.GetComponent<ParticleSystem>().enableEmission=false;
			}
		}
	}
	
	/// <summary>
	/// Fixed world pose: tweens position, zero rotation and unit scale over the given time.
	/// </summary>
	public void MoveToCastPosition(float time)
	{
		sTween.moveTo(gameObject, time, 0f, new Vector3(-103f, 166f, -69.6f));
		sTween.rotateTo(gameObject, time, 0f, Vector3.zero);
		sTween.scaleTo(gameObject, time, 0f, Vector3.one);
	}
	
	
	/// <summary>
	/// Zoom applies only to allies, items and the hero while exactly on their slot. UpdateIcons
	/// runs every zoomed frame, but scales and positions change only when the zoom state flips.
	/// </summary>
	private void AutoZoomNumbers()
	{
		bool newZoomValue = false;
		if(GameModel.AlliesContains(cardScript) || GameModel.ItemsContains(cardScript) || GameModel.GetHero(cardScript) == cardScript)
		{
			if(IsAtRestPosition())
			{
				newZoomValue = true;
			}
		}
		
		if(newZoomValue)
		{
			UpdateIcons();
		}
		
		if(newZoomValue == currentlyZoomed) //hasn't changed
		{
			return;
		}
		else
			currentlyZoomed = newZoomValue;
		
		if(newZoomValue == true)
		{	
			
			if(cardScript.cardType == CardTypeEnum.ShadowEnergy)
			{
				health.localScale = new Vector3(1f,1f,1f);
				health.localPosition = new Vector3(-13f, 0.2f, 19f);
				attack.localScale = new Vector3(1, 1, 1);
				attack.localPosition = new Vector3(13f, 1f, 19f);
			}
			else
			{
				health.localScale = new Vector3(1.7f, 1.7f, 1.7f);
				health.localPosition = new Vector3(-8.78f, 0.2f, 15.4f);
				attack.localScale = new Vector3(1.7f, 1.7f, 1.7f);
				attack.localPosition = new Vector3(8.78f, 0.2f, 15.4f);
			}
			
			// Each icon background copies its number's scale and sits just below it.
			attackBG.localScale = attack.localScale;
			if(cardScript.cardType == CardTypeEnum.ShadowEnergy)
				attackBG.localPosition = new Vector3(attack.localPosition.x, attack.localPosition.y - 0.8f, attack.localPosition.z + 1.5f);
			else
				attackBG.localPosition = new Vector3(attack.localPosition.x, attack.localPosition.y - 0.1f, attack.localPosition.z);
			
			healthBG.localScale = health.localScale;
			healthBG.localPosition = new Vector3 (health.localPosition.x, health.localPosition.y - 0.1f, health.localPosition.z);
		}
		else
		{
			// Unzoomed layout: small white numbers in the corners and icon backgrounds hidden;
			// shadow energy cards show their separate icon only when shadowEnergy is positive.
			health.localScale = new Vector3(0.39f, 0.39f, 0.39f);
			health.localPosition = new Vector3(-13.46840f, 0.02f, 20.55584f);
			health.renderer.material.color = Color.white;
			
			attack.localScale = new Vector3(0.39f, 0.39f, 0.39f);
			attack.localPosition = new Vector3(13.46840f, 0.02f, 20.55584f);
			attack.renderer.material.color = Color.white;
			
			attackBG.gameObject.SetActive(false);
			healthBG.gameObject.SetActive(false);
			
			if(cardScript.cardType == CardTypeEnum.ShadowEnergy)
			{
				//trigger/hide shadow energy icon
				if(cardScript.shadowEnergy > 0)
				{
					Transform child = this.gameObject.transform.Find("ShadowEnergy");
					child.gameObject.SetActive(true);
				}
				else
				{	
					Transform child = this.gameObject.transform.Find("ShadowEnergy");
					child.gameObject.SetActive(false);
				}
			}
		}
	}
	
	
	/// <summary>
	/// Finds the card's index in its owner's allies or items; if the card is not found the loop
	/// ends at the count and that slot is queried. Vector3.Equals compares exactly, so a card
	/// mid-tween or off by any rounding is not at rest, and a card in no zone is compared with the
	/// zero vector.
	/// </summary>
	public bool IsAtRestPosition()
	{
		Vector3 lookingFor = Vector3.zero;
		if(GameModel.AlliesContains(cardScript))
		{
			int i;
			for(i = 0; i < GameModel.AlliesCount(cardScript.ownerSide); i++)
			{
				if(GameModel.GetAlly(cardScript.ownerSide, i) == cardScript)
				{
					break;
				}
			}
			
			lookingFor = Playmat.AlliesLocation(cardScript.ownerSide, i);
		}
		else if(GameModel.ItemsContains(cardScript))
		{
			int i;
			for(i = 0; i < GameModel.ItemsCount(cardScript.ownerSide); i++)
			{
				if(GameModel.GetItem(cardScript.ownerSide, i) == cardScript)
				{
					break;
				}
			}
			
			lookingFor = Playmat.ItemsLocation(cardScript.ownerSide, i);
		}
		else if(GameModel.GetHero(0) == cardScript)
			lookingFor = Playmat.HeroLocation(0);
		else if(GameModel.GetHero(1) == cardScript)
			lookingFor = Playmat.HeroLocation(1);
		
		if(gameObject.transform.position.Equals(lookingFor))
		{
			return true;
		}
		else
		{
			return false;
		}
			
	}
	
	/// <summary>
	/// Sets icon textures and visibility by card type in order: shadow energy, ally, weapon, armor,
	/// then any card that uses durability. Ally and weapon numbers are tinted green above their
	/// original value and red below, only while zoomed; example: curHealth 5 against originalHealth
	/// 3 gives green.
	/// </summary>
	private void UpdateIcons()
	{
		
		//Show Shadow Energy icons
		if(cardScript.cardType == CardTypeEnum.ShadowEnergy)
		{
			healthBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_health");
			healthBG.gameObject.SetActive(true);
			
			attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_se");
			
			if(cardScript.shadowEnergy > 0)
			{
				attackBG.gameObject.SetActive(true);
				attack.gameObject.SetActive(true);
			
				//hide shadow energy icon
				Transform child = this.gameObject.transform.Find("ShadowEnergy");
				child.gameObject.SetActive(false);
			}
			else
			{	
				attackBG.gameObject.SetActive(false);
				attack.gameObject.SetActive(false);
				
				//hide shadow energy icon
				Transform child = this.gameObject.transform.Find("ShadowEnergy");
				child.gameObject.SetActive(false);
			}
		}
		else if(cardScript.cardType == CardTypeEnum.Ally)
		{
			healthBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_health");
			healthBG.gameObject.SetActive(true);
			
			attackBG.gameObject.SetActive(true);
			
			// Claw and Fangs share one icon; an attack type not listed hides the attack icon.
			if(cardScript.attackType == AttackTypeEnum.Bow)
			{
				attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_bow");
			}
			else if(cardScript.attackType == AttackTypeEnum.Claw ||
				cardScript.attackType == AttackTypeEnum.Fangs)
			{
				attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_claw");
			}
			else if(cardScript.attackType == AttackTypeEnum.Electric)
			{
				attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_lightning");
			}
			else if(cardScript.attackType == AttackTypeEnum.Fire)
			{
				attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_fire");
			}
			else if(cardScript.attackType == AttackTypeEnum.Ice)
			{
				attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_ice");
			}
			else if(cardScript.attackType == AttackTypeEnum.Magic)
			{
				attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_arcane");
			}
			else if(cardScript.attackType == AttackTypeEnum.Melee)
			{
				attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_blade");
			}
			else
			{
				attackBG.gameObject.SetActive(false);
			}
			
			// The zoom state read here is the one stored on the previous frame, because
			// AutoZoomNumbers calls this before updating currentlyZoomed.
			if(currentlyZoomed == true && cardScript.curHealth > cardScript.originalHealth)
			{
				health.renderer.material.color = new Color(.6f, 1, .6f);
			}
			else if(currentlyZoomed == true && cardScript.curHealth < cardScript.originalHealth)
			{
				health.renderer.material.color = new Color(1, .6f, .6f);
			}
			else
			{
				health.renderer.material.color = Color.white;
			}
			
			if(currentlyZoomed == true && cardScript.attack > cardScript.originalAttack)
			{
				attack.renderer.material.color = new Color(.6f, 1, .6f);
			}
			else if(currentlyZoomed == true && cardScript.attack < cardScript.originalAttack)
			{
				attack.renderer.material.color = new Color(1, .6f, .6f);
			}
			else
			{
				attack.renderer.material.color = Color.white;
			}
		}
		else if(cardScript.cardSubType == CardSubTypeEnum.Weapon)
		{
			//Only show attack for weapons
			healthBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_durability");
			healthBG.gameObject.SetActive(true);
			
			attackBG.gameObject.SetActive(true);
			
			if(cardScript.attackType == AttackTypeEnum.Bow)
			{
				attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_bow");
			}
			else if(cardScript.attackType == AttackTypeEnum.Claw ||
				cardScript.attackType == AttackTypeEnum.Fangs)
			{
				attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_claw");
			}
			else if(cardScript.attackType == AttackTypeEnum.Electric)
			{
				attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_lightning");
			}
			else if(cardScript.attackType == AttackTypeEnum.Fire)
			{
				attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_fire");
			}
			else if(cardScript.attackType == AttackTypeEnum.Ice)
			{
				attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_ice");
			}
			else if(cardScript.attackType == AttackTypeEnum.Magic)
			{
				attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_arcane");
			}
			else if(cardScript.attackType == AttackTypeEnum.Melee)
			{
				attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_blade");
			}
			else
			{
				attackBG.gameObject.SetActive(false);
			}
			
			if(currentlyZoomed == true && cardScript.attack > cardScript.originalAttack)
			{
				attack.renderer.material.color = new Color(.6f, 1, .6f);
			}
			else if(currentlyZoomed == true && cardScript.attack < cardScript.originalAttack)
			{
				attack.renderer.material.color = new Color(1, .6f, .6f);
			}
			else
			{
				attack.renderer.material.color = Color.white;
			}
		}
		else if(cardScript.cardSubType == CardSubTypeEnum.Armor)
		{
			//Only show defense and durability for armor
			healthBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_defense");
			healthBG.gameObject.SetActive(true);
			
			attackBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_durability");
			attackBG.gameObject.SetActive(true);
		}
		else if(cardScript.usesDurability)
		{
			healthBG.gameObject.renderer.material.mainTexture = (Texture)Resources.Load("Cards/numbers/icon_durability");
			healthBG.gameObject.SetActive(true);
		}
	}
}
