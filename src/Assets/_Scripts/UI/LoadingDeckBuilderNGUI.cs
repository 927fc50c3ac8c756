using UnityEngine;

/// <summary>
/// When attached to a hero icon button it notifies the deck builder on release.
/// </summary>

public class LoadingDeckBuilderNGUI : MonoBehaviour
{
	public int foundI = 0;
	void OnPress(bool isPressed)
	{
		// Fires on release only, passing foundI.
		if(isPressed==false){
			DeckBuilderNGUI._HeroIconButton(foundI);
		}
	}
}
