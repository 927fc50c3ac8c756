// The part of the Merchant on screen.
public enum MERCHANT_STATE
{
	/// <summary>
	/// The first member, so it is the default value of a MERCHANT_STATE field.
	/// </summary>
	LANDING,
	BOOST,
	OPEN,
	BUY,
	SELL,
	BID
}
