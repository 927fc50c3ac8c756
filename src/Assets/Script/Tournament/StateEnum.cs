// The draft tournament's step: picking cards from the library, then choosing the deck.
public enum StateEnum
{
	chooseLibrary,
	chooseDeck
}
