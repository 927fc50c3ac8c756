/*
 * Moves the main camera between a fixed set of views by tweening its position and rotation, driven
 * by number keys, the mouse wheel or static calls from other code. Update turns input into
 * MoveCamera calls, and the cycle methods step through a ring of four views. MoveCamera records
 * each view it applies in the shared static curPosition, which the cycle methods read to pick the
 * next view. Static helpers also give poses for showing and attacking cards.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
    /// <summary>
    /// While true, MoveCamera ignores calls not flagged as user-driven, so the one-argument
    /// overload does nothing.
    /// </summary>
    public static bool fixedCamera = true;
    /// <summary>
    /// Last view passed to MoveCamera; the cycle methods choose their next view from it.
    /// </summary>
    public static CameraPosition curPosition = CameraPosition.Player;

	public CameraControl()
	{
	}

	public void Start()
	{
		sTween.stop(Camera.main.gameObject);
		// Passes true so the opening view is applied even while fixedCamera blocks moves not made
		// by the user.
		MoveCamera(CameraPosition.All, true);
		sTween.Simulate(Camera.main.gameObject, 2);
	}

	public void Update()
	{
		if (GameModel.isSimulating) return;

		if (Gameplay.Instance.blockedInput) return;

		if (Input.GetKeyDown(KeyCode.Alpha1) || Input.GetKeyDown(KeyCode.Keypad1)) MoveCamera(CameraPosition.Hand, true);
		else if (Input.GetKeyDown(KeyCode.Alpha2) || Input.GetKeyDown(KeyCode.Keypad2)) MoveCamera(CameraPosition.Player, true);
		else if (Input.GetKeyDown(KeyCode.Alpha3) || Input.GetKeyDown(KeyCode.Keypad3)) MoveCamera(CameraPosition.All, true);
		else if (Input.GetKeyDown(KeyCode.Alpha4) || Input.GetKeyDown(KeyCode.Keypad4)) MoveCamera(CameraPosition.Enemy, true);

		if (Input.GetAxis("Mouse ScrollWheel") > 0)
		{
            // Scroll input is ignored while the camera is still tweening, so a scroll gesture that
            // spans several frames moves only one step.
            if (!sTween.IsMoving(Camera.main.gameObject))
            {
                CycleCamera();
            }
		}
		else if (Input.GetAxis("Mouse ScrollWheel") < 0)
        {
            if (!sTween.IsMoving(Camera.main.gameObject))
            {
                CycleCameraDown();
            }
        }

	}

	public enum CameraPosition
	{
		All = 0,
		Player = 1,
		Hand = 2,
		Hero = 3,
		Enemy = 4,
		EnemyHand = 5
	}

	/// <summary>
	/// Ring order is Hand, Player, All, Enemy, back to Hand; Hero and EnemyHand fall to the else
	/// branch, so from Hero the next view is Hand.
	/// </summary>
	public static void CycleCamera()
	{
        if (curPosition == CameraPosition.Hand)
		{
			MoveCamera(CameraPosition.Player, true);
		}
		else if (curPosition == CameraPosition.Player)
		{
			MoveCamera(CameraPosition.All, true);
		}
		else if (curPosition == CameraPosition.All)
		{
			MoveCamera(CameraPosition.Enemy, true);
		}
		else
		{
			MoveCamera(CameraPosition.Hand, true);
		}
	}

    /// <summary>
    /// Reverse ring: Hand goes to Enemy, Player to Hand, All to Player, and Enemy, Hero or
    /// EnemyHand go to All.
    /// </summary>
    public static void CycleCameraDown()
    {
        if (curPosition == CameraPosition.Hand)
        {
            MoveCamera(CameraPosition.Enemy, true);
        }
        else if (curPosition == CameraPosition.Player)
        {
            MoveCamera(CameraPosition.Hand, true);
        }
        else if (curPosition == CameraPosition.All)
        {
            MoveCamera(CameraPosition.Player, true);
        }
        else
        {
            MoveCamera(CameraPosition.All, true);
        }
    }

	public static void MoveCamera(CameraPosition target)
	{
		MoveCamera(target, false);
	}

	public static void MoveCamera(CameraPosition target, bool movedByUser)
	{
		if (GameModel.isSimulating) return;
        if (fixedCamera && (!movedByUser)) return;
		// Hero reuses Player's pose and EnemyHand reuses Enemy's, but curPosition still stores the
		// exact value passed.
		switch (target)
		{
			case CameraPosition.All:
			{
                sTween.moveTo(Camera.main.gameObject, 0.5f, 0, -35, 330, 11);
                sTween.rotateTo(Camera.main.gameObject, 0.5f, 0, 70, 180, 0);
				break;
			}
			case CameraPosition.Hand:
			{
                sTween.moveTo(Camera.main.gameObject, 0.5f, 0, -32, 120, 34);
                sTween.rotateTo(Camera.main.gameObject, 0.5f, 0, 90, 180, 0);
				break;
			}
			case CameraPosition.Player:
			case CameraPosition.Hero:
			{
				sTween.moveTo(Camera.main.gameObject, 0.5f, 0, -39, 239, 4);
				sTween.rotateTo(Camera.main.gameObject, 0.5f, 0, 85, 180, 0);
				break;
			}
			case CameraPosition.Enemy:
			case CameraPosition.EnemyHand:
			{
                sTween.moveTo(Camera.main.gameObject, 0.5f, 0, -39, 211, -176);
                sTween.rotateTo(Camera.main.gameObject, 0.5f, 0, 70, 180, 0);
				break;
			}
		}
		
		curPosition = target;

		if (Gameplay.Instance != null && Gameplay.Instance.clickedCard != null)
		{
			Gameplay.Instance.HideCard();
		}
	}

	public static Vector3 GetAttackPos(ShadowEraCard obj, bool isAttacker)
	{
		Vector3 pos = new Vector3(20, 0, 57);
		
		// Mirrors x, so the attacker gets (-20, 0, 57) and the defender gets (20, 0, 57).
		if (isAttacker) {
			pos.x = -(pos.x);
		}
	
		return pos;
	}

	public static Vector3 GetShowCardRot(ShadowEraCard obj)
	{
		if (obj.isPlayedFaceDown)
		{
            // Face-down cards show with z rotation 0 to their owner (side 0, not observing) and
            // while in the graveyard, the list displays or the removed cards; in all other cases
            // they get z = 180.
            if (!GameManager.mpIsObserving && obj.ownerSide == 0)
			{
				return new Vector3(90, 180, 0);
			}
			else if (GameModel.GraveyardContains(obj) || 
						GraveyardListDisplay.displayCard.Contains(obj) ||
                        DeckListDisplay.displayCard.Contains(obj) ||
						GameModel.RemovedContains(obj))
			{
				return new Vector3(90, 180, 0);
			}
			else
			{
				return new Vector3(90, 180, 180);
			}
		}
		return new Vector3(90, 180, 0);
	}

	public static Vector3 GetShowCardPos(ShadowEraCard obj = null)
	{
        // Screen heights of exactly 320 or 640 get a nearer, raised position.
        if (Screen.height == 320 || Screen.height == 640)
        {
            return new Vector3(0, 2, 46);
        }
        return new Vector3(0, 0, 54);
	}
}
