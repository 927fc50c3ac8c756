/*
 * Works out where each card zone on the mat sits and how each card is turned, for both sides:
 * hero, hand, items, allies, resources, deck, graveyard and the cast card. Each frame it also
 * writes the deck, resource and graveyard counts into digit objects. The static layout methods
 * read counts from GameModel. Several switch GameModel's current side to the requested side and
 * set it back before returning, so callers find the current side unchanged. Side 0 uses the
 * positive-z half, side 1 the far half near z -330. y grows with the index, so later cards stack
 * on top.
 */
using UnityEngine;

public class Playmat : MonoBehaviour
{
	/// <summary>
	/// Side whose counters Update shows; GameModel's current side is switched to it while the
	/// counts are read.
	/// </summary>
	public int playerSide;
	/// <summary>
	/// Three digit slots for the deck count, filled left to right, so the leading digit always
	/// lands in deck0.
	/// </summary>
	public GameObject deck0;
	public GameObject deck1;
	public GameObject deck2;
	/// <summary>
	/// Two digit slots for the graveyard count, filled left to right.
	/// </summary>
	public GameObject graveyard0;
	public GameObject graveyard1;
	/// <summary>
	/// Five slots for the resource readout; they can hold digits and the separator code 47.
	/// </summary>
	public GameObject resources0;
	public GameObject resources1;
	public GameObject resources2;
	public GameObject resources3;
	public GameObject resources4;
	/// <summary>
	/// Shared by every Playmat and set from Gameplay.Instance in Start; OnMouseUp and Update need
	/// it set first.
	/// </summary>
	static Gameplay game;

	void Start()
	{
		game = Gameplay.Instance;
	}
	
	/// <summary>
	/// On platforms other than iPhone and Android, releasing the mouse on the mat sends Gameplay a
	/// click with a null card.
	/// </summary>
	void OnMouseUp()
	{
		if (Application.platform != RuntimePlatform.IPhonePlayer && Application.platform != RuntimePlatform.Android)
		{
			game.CardClick(null);
		}
	}
	
	public static Vector3 HeroLocation(int side)
	{
		Vector3 location = new Vector3();

		location.x = 93;

		if (side == 0)
		{
			location.z = -69;
		}
		else
		{
			location.z = -235;
		}
	
		return location;
	}

	/// <summary>
	/// Picks fixed x-offset and z-curve tables by hand size from 2 to 8; any other count uses the
	/// single centred slot at index 0. If the viewer is not looking at their own hand, i is first
	/// remapped through that size's i_adjust table. Example: 5 cards, hidden, i=0 becomes 3, giving
	/// x = -31-30 = -61, y = 1.5 and, for side 1, z = -330-4 = -334.
	/// </summary>
	public static Vector3 HandLocation(int side, int i, int fakeHandCount = -1)
	{
		Vector3 location = new Vector3();

		int[] i_adjust_0 = {3, 6, 4, 2, 1, 0, 5, 7};
		int[] i_adjust_7 = {3, 6, 4, 2, 1, 0, 5};
		int[] i_adjust_6 = {3, 4, 2, 1, 0, 5};
		int[] i_adjust_5 = {3, 4, 2, 1, 0};
		int[] i_adjust_4 = {3, 2, 0, 1};
		int[] i_adjust_3 = {2, 0, 1};
		int[] coord_x_0 = {70, 50, 30, 10, -10, -30, -50, -70};
		int[] coord_z_0 = {22, 12, 5, 1, 1, 5, 12, 22};
		int[] coord_x_7 = {60, 40, 20, 0, -20, -40, -60};
		int[] coord_z_7 = {16, 7, 2, 0, 2, 7, 16};
		int[] coord_x_6 = {60, 36, 12, -12, -36, -60};
		int[] coord_z_6 = {16, 7, 2, 2, 7, 16};
		int[] coord_x_5 = {60, 30, 0, -30, -60};
		int[] coord_z_5 = {16, 4, 0, 4, 16};
		int[] coord_x_4 = {45, 15, -15, -45};
		int[] coord_z_4 = {5, 0, 0, 5};
		int[] coord_x_3 = {30, 0, -30};
		int[] coord_z_3 = {4, 0, 4};
		int[] coord_x_2 = {15, -15};
		int[] coord_z_2 = new int[2];
		int[] coord_x_1 = new int[1];
		int[] coord_z_1 = new int[1];

		int[] pos_adjustment, pos_z;
		int handCount;

		// -1 means use the model's count: the current side's hand or the enemy hand.
		if (fakeHandCount != -1)
		{
			handCount = fakeHandCount;
		}
		else if (side == GameModel.CurSide())
		{
			handCount = GameModel.HandCount();
		}
		else
		{
			handCount = GameModel.EnemyHandCount();
		}

		// The hand counts as seen by its owner for side 0 when not observing, or for one specific
		// player name; otherwise the remapped order is used.
		bool viewsYourOwnHand = false;
		if (side == 0 && !GameManager.mpIsObserving)
		{
			viewsYourOwnHand = true;
		}
		if (GameManager.Instance.playerName == "*Morgan")
		{
			viewsYourOwnHand = true;
		}

		if (handCount == 8)
		{
			pos_adjustment = coord_x_0;
			pos_z = coord_z_0;
			if (!viewsYourOwnHand)
			{
				i = i_adjust_0[i];
			}
		}
		else if (handCount == 7)
		{
			pos_adjustment = coord_x_7;
			pos_z = coord_z_7;
			if (!viewsYourOwnHand)
			{
				i = i_adjust_7[i];
			}
		}
		else if (handCount == 6)
		{
			pos_adjustment = coord_x_6;
			pos_z = coord_z_6;
			if (!viewsYourOwnHand)
			{
				i = i_adjust_6[i];
			}
		}
		else if (handCount == 5)
		{
			pos_adjustment = coord_x_5;
			pos_z = coord_z_5;
			if (!viewsYourOwnHand)
			{
				i = i_adjust_5[i];
			}
		}
		else if (handCount == 4)
		{
			pos_adjustment = coord_x_4;
			pos_z = coord_z_4;
			if (!viewsYourOwnHand)
			{
				i = i_adjust_4[i];
			}
		}
		else if (handCount == 3)
		{
			pos_adjustment = coord_x_3;
			pos_z = coord_z_3;
			if (!viewsYourOwnHand)
			{
				i = i_adjust_3[i];
			}
		}
		else if (handCount == 2)
		{
			pos_adjustment = coord_x_2;
			pos_z = coord_z_2;
		}
		else
		{
			pos_adjustment = coord_x_1;
			pos_z = coord_z_1;
		}
		
		location.x = (-31f);
		// The height uses the index after any remapping, so the stacking order follows the
		// remapped slot.
		location.y = (0.5f * i);

		if (side == 0)
		{
			location.z = (26);
		}
		else
		{
			location.z = (-330);
		}
	
		// Side 1 subtracts the curve so its fan mirrors side 0's across the board.
		if (side == 0)
		{
			location.x += pos_adjustment[i];
			location.z += pos_z[i];
		}
		else
		{
			location.x += pos_adjustment[i];
			location.z -= pos_z[i];
		}
		
		return location;
	}
	
	/// <summary>
	/// Uses the same size choice and remap tables as HandLocation, so a card's angle matches its
	/// slot. Unlike HandLocation, it always reads the count from the given side's own hand by
	/// switching the current side, and it restores that side before returning.
	/// </summary>
	public static Vector3 HandRotation(int side, int i, int fakeHandCount = -1)
	{
		int[] i_adjust_0 =    {3, 6, 4, 2, 1, 0, 5, 7};
		int[] i_adjust_7 =    {3, 6, 4, 2, 1, 0, 5};
		int[] i_adjust_6 =    {3, 4, 2, 1, 0, 5};
		int[] i_adjust_5 =    {3, 4, 2, 1, 0};
		int[] i_adjust_4 =    {3, 2, 0, 1};
		int[] i_adjust_3 =    {2, 0, 1};
		
		int[] angle_list_0 = {-35, -25, -15, 5, 0, 5, 15, 25, 35};
		int[] angle_list_7 = {-30, -20, -10, 0, 10, 20, 30};
		int[] angle_list_6 = {-25, -15, -5,    5,  15, 25};
		int[] angle_list_5 = {-30, -15,    0,  15, 30};
		int[] angle_list_4 = {-15,  -5,    5, 15};
		int[] angle_list_3 = {-15,    0,  15};
		int[] angle_list_2 = { -5,    5};
		int[] angle_list_1 = new int[1];

		int curSide = GameModel.CurSide();
		GameModel.SetCurSide(side);
		int handCount;
		if (fakeHandCount != -1)
		{
			handCount = fakeHandCount;
		}
		else
		{
			handCount = GameModel.HandCount();
		}
		int[] angle_list;

		bool viewsYourOwnHand = false;
		if (side == 0 && !GameManager.mpIsObserving)
		{
			viewsYourOwnHand = true;
		}
		if (GameManager.Instance.playerName == "*Morgan")
		{
			viewsYourOwnHand = true;
		}

		if (handCount == 8)
		{
			angle_list = angle_list_0;
			if (!viewsYourOwnHand)
			{
				i = i_adjust_0[i];
			}
		}
		else if (handCount == 7)
		{
			angle_list = angle_list_7;
			if (!viewsYourOwnHand)
			{
				i = i_adjust_7[i];
			}
		}
		else if (handCount == 6)
		{
			angle_list = angle_list_6;
			if (!viewsYourOwnHand)
			{
				i = i_adjust_6[i];
			}
		}
		else if (handCount == 5)
		{
			angle_list = angle_list_5;
			if (!viewsYourOwnHand)
			{
				i = i_adjust_5[i];
			}
		}
		else if (handCount == 4)
		{
			angle_list = angle_list_4;
			if (!viewsYourOwnHand)
			{
				i = i_adjust_4[i];
			}
		}
		else if (handCount == 3)
		{
			angle_list = angle_list_3;
			if (!viewsYourOwnHand)
			{
				i = i_adjust_3[i];
			}
		}
		else if (handCount == 2)
		{
			angle_list = angle_list_2;
		}
		else
		{
			angle_list = angle_list_1;
		}
		
		Vector3 rotation = new Vector3();

		// Side 0 is face up at its fan angle; observers, except that one name, see it turned 180
		// and flipped. Side 1 is mirrored and face down unless CanEnemyViewEnemyHand or that name
		// turns it face up. Example: 3 cards, own view, i=2 gives y = 15.
		if (side == 0)
		{
			rotation.y = (angle_list[i]);    
			if (GameManager.mpIsObserving && GameManager.Instance.playerName != "*Morgan")
			{
				rotation.y += 180;
				rotation.x = 180;
			}
		}
		else
		{
			rotation.y = (-angle_list[i] + 180);
			rotation.x = 180;

			if (GameModel.CanEnemyViewEnemyHand() || GameManager.Instance.playerName == "*Morgan")
			{
				rotation.x = 0;
				rotation.y = -angle_list[i];
			}
		}
		GameModel.SetCurSide(curSide);

		return rotation;
	}
	
	/// <summary>
	/// The row starts at x 34 and steps -34 per card. Past 5 cards the step becomes -167/count,
	/// using integer division, so the row stays about 167 wide. Example: 7 items gives a step of
	/// -23, so i=6 sits at 34-138 = -104.
	/// </summary>
	public static Vector3 ItemsLocation(int side, int i)
	{
		Vector3 location = new Vector3();
		int i_constant = 34;
		int i_variable = -34;
		
		//A little tricky, need to find out how many card are gonna be played this round
		int count;
		if (side == GameModel.CurSide())
		{
			count = GameModel.ItemsCount();
		}
		else
		{
			count = GameModel.EnemyItemsCount();
		}
		
		if (count > 5)
		{
			i_variable = (-167) / count;
		}
		location.x = (i_constant + i_variable * i);
	
		location.y = (0.5f * i);

		if (side == 0)
		{
			location.z = (-36);
		}
		else
		{
			location.z = (-267);
		}
		
		return location;
	}

	/// <summary>
	/// Switches to the given side to read item i, then restores it; face-down items get z 180.
	/// </summary>
	public static Vector3 ItemsRotation(int side, int i)
	{
		Vector3 rotation = new Vector3(0, 0, 0);
		int curSide = GameModel.CurSide();
		GameModel.SetCurSide(side);
		if (GameModel.GetItem(i).isPlayedFaceDown)
		{
			rotation.z = 180;
		}
		GameModel.SetCurSide(curSide);
		return rotation;
	}

	/// <summary>
	/// Spaces allies like ItemsLocation. When any protector exists, counting the hero, a protector
	/// ally moves 5 toward the board's middle and every other ally moves 5 away from it. Example: a
	/// protector hero with no protector allies pushes all of that side's allies back. The protector
	/// scan uses AlliesCount(side), while spacing uses the current-side or enemy count.
	/// </summary>
	public static Vector3 AlliesLocation(int side, int i)
	{
		Vector3 location = new Vector3();

		int i_protector = 0;
		bool selfIsProtector = false;
		if (GameModel.GetHero(side) != null && GameModel.CheckIsProtector(GameModel.GetHero(side)))
		{
			i_protector++;
		}
		for (int count = 0; count < GameModel.AlliesCount(side); count++)
		{
			if (GameModel.CheckIsProtector(GameModel.GetAlly(side, count)))
			{
				i_protector++;
				if (count == i)
				{
					selfIsProtector = true;
				}
			}
		}

		int i_constant = 34;
		int i_variable = -34;
		
		//A little tricky, need to find out how many card are gonna be played this round
		int count2;
		if (side == GameModel.CurSide())
		{
			count2 = GameModel.AlliesCount();
		}
		else
		{
			count2 = GameModel.EnemyAlliesCount();
		}
		
		if (count2 > 5)
		{
			i_variable = (-167) / count2;
		}
		location.x = (i_constant + i_variable * i);
	
		location.y = (0.5f * i);

		if (side == 0)
		{
			location.z = (-98);
		}
		else
		{
			location.z = (-204);
		}
		if (i_protector > 0)
		{
			if (selfIsProtector)
			{
				if (side == 0)
				{
					location.z -= 5;
				}
				else
				{
					location.z += 5;
				}
			}
			else if (side == 0)
			{
				location.z += 5;
			}
			else
			{
				location.z -= 5;
			}
		}

		return location;
	}
	
	/// <summary>
	/// Resources stack at one fixed x, rising 0.5 per card.
	/// </summary>
	public static Vector3 ResourcesLocation(int side, int i)
	{
		Vector3 location = new Vector3();
		location.x = (-168);
		location.y = (0.5f * i);
		if (side == 0)
		{
			location.z = (27);
		}
		else
		{
			location.z = (-330);
		}
		return location;
	}

	/// <summary>
	/// Deck cards stack 0.2 apart. The top card, i == deckCount-1, is raised an extra 0.5 when its
	/// side may view it and nobody is observing. This matches DeckRotation, which turns that same
	/// card face up.
	/// </summary>
	public static Vector3 DeckLocation(int side, int i)
	{
		Vector3 location = new Vector3();
		location.x = (90);
		location.y = (0.2f * i);
		if (side == 0)
		{
			location.z = (26);
		}
		else
		{
			location.z = (-330);
		}

		int deckCount = GameModel.DeckCount(side);
		if (side == 0 && i == deckCount - 1 && GameModel.CanViewTopCard() && !GameManager.mpIsObserving)
		{
			location.y += 0.5f;
		}
		if (side == 1 && i == deckCount - 1 && GameModel.CanViewEnemyTopCard() && !GameManager.mpIsObserving)
		{
			location.y += 0.5f;
		}
		return location;
	}

	/// <summary>
	/// Returns face up only for the viewable top card under the same test as DeckLocation; all
	/// other deck cards get z 180.
	/// </summary>
	public static Vector3 DeckRotation(int side, int i)
	{
		bool viewingTopCard = false;
		int deckCount = GameModel.DeckCount(side);
		if (side == 0 && i == deckCount - 1 && GameModel.CanViewTopCard() && !GameManager.mpIsObserving)
		{
			viewingTopCard = true;
		}
		if (side == 1 && i == deckCount - 1 && GameModel.CanViewEnemyTopCard() && !GameManager.mpIsObserving)
		{
			viewingTopCard = true;
		}

		if (viewingTopCard)
		{
			return new Vector3(0, 0, 0);
		}
		return new Vector3(0, 0, 180);
	}

	public static Vector3 GraveyardLocation(int side, int i)
	{
		Vector3 location = new Vector3();
		location.x = (-168);
		location.y = (0.5f * i);
		if (side == 0)
		{
			location.z = (-66);
		}
		else
		{
			location.z = (-236);
		}
		return location;
	}

	/// <summary>
	/// Only the top three cards, where count - i &lt; 3, face up. Example: 5 cards shows i = 2, 3
	/// and 4 face up and i = 0 and 1 face down.
	/// </summary>
	public static Vector3 GraveyardRotation(int side, int i)
	{
		int curSide = GameModel.CurSide();
		GameModel.SetCurSide(side);
		int count = GameModel.GraveyardCount();
		GameModel.SetCurSide(curSide);

		if (count - i >= 3)
		{
			return new Vector3(0, 0, 180);
		}

		return new Vector3(0, 0, 0);
	}
	
	/// <summary>
	/// Does nothing until deck0 is assigned. A shared six-slot buffer holds digit codes, where -1
	/// is blank, and is reset between counters.
	/// </summary>
	void Update()
	{
		if (deck0 == null)
		{
			return;
		}

		int[] resources = {-1, -1, -1, -1, -1, -1};

		int curSide = GameModel.CurSide();
		GameModel.SetCurSide(playerSide);
		// Adds this side's draws waiting in game.drawQueue to the deck count. Example: 123 gives
		// 1, 2, 3; 7 gives 7 in deck0 with the rest blank.
		int deckNumber = GameModel.DeckCount() + game.drawQueue[playerSide].Count;
		if (deckNumber == 0)
		{
			resources[0] = -1;
			resources[1] = -1;
			resources[2] = -1;
		}
		else if (deckNumber < 10)
		{
			resources[0] = deckNumber % 10;
			resources[1] = -1;
			resources[2] = -1;
		}
		else if (deckNumber < 100)
		{
			resources[0] = deckNumber / 10;
			resources[1] = deckNumber % 10;
			resources[2] = -1;
		}
		else
		{
			int temp = deckNumber;
			resources[0] = temp / 100;
			temp -= resources[0] * 100;
			resources[1] = temp / 10;
			resources[2] = temp % 10;
		}
			
		ShadowEraCard.SetNumber(deck0, resources[0]);
		ShadowEraCard.SetNumber(deck1, resources[1]);
		ShadowEraCard.SetNumber(deck2, resources[2]);

		for (int count = 0; count < resources.Length; count++)
		{
			resources[count] = -1;
		}

		// On this mat's current side the readout is mana, separator, base. Example: mana 3 and
		// base 12 gives 3, 47, 1, 2. The other side shows only its resource count, up to two
		// digits, and zero resources leaves every slot blank.
		if (playerSide == curSide)
		{
			int mana = GameModel.availableMana;
			int baseMana = GameModel.ResourcesCount();
			if (baseMana == 0)
			{
			}
			else if (baseMana < 10)
			{
				resources[0] = mana;
				resources[1] = 47;  //slash
				resources[2] = baseMana;
			}
			else if (baseMana >= 10 && mana < 10)
			{
				resources[0] = mana;
				resources[1] = 47;
				resources[2] = baseMana / 10;
				resources[3] = baseMana % 10;
			}
			else
			{
				resources[0] = mana / 10;
				resources[1] = mana % 10;
				resources[2] = 47;
				resources[3] = baseMana / 10;
				resources[4] = baseMana % 10;
			}
		}
		else
		{
			if (GameModel.ResourcesCount() == 0)
			{
			}
			else if (GameModel.ResourcesCount() < 10)
			{
				resources[0] = GameModel.ResourcesCount();
			}
			else
			{
				resources[0] = GameModel.ResourcesCount() / 10;
				resources[1] = GameModel.ResourcesCount() % 10;
			}
		}
		ShadowEraCard.SetNumber(resources0, resources[0]);
		ShadowEraCard.SetNumber(resources1, resources[1]);
		ShadowEraCard.SetNumber(resources2, resources[2]);
		ShadowEraCard.SetNumber(resources3, resources[3]);
		ShadowEraCard.SetNumber(resources4, resources[4]);


		// The graveyard count is read while this mat's side is still current, up to two digits.
		if (GameModel.GraveyardCount() == 0)
		{
			resources[0] = -1;
			resources[1] = -1;
		}
		else if (GameModel.GraveyardCount() < 10)
		{
			resources[0] = GameModel.GraveyardCount();
			resources[1] = -1;
		}
		else
		{
			resources[0] = GameModel.GraveyardCount() / 10;
			resources[1] = GameModel.GraveyardCount() % 10;
		}
		
		ShadowEraCard.SetNumber(graveyard0, resources[0]);
		ShadowEraCard.SetNumber(graveyard1, resources[1]);

		// Restores the current side saved at the top so other code sees no change.
		GameModel.SetCurSide(curSide);
	}

	/// <summary>
	/// Fixed point where a cast card is placed, independent of side.
	/// </summary>
	public static Vector3 CastedCardLocation()
	{
		return new Vector3(-103, 166, -69.6f);
	}
}
