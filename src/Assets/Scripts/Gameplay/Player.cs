/*
 * Holds the constants ONE and TWO, valued 0 and 1.
 */
global using AssemblyCSharp;
namespace AssemblyCSharp
{
	public class Player
	{
		public const int ONE = 0;
		public const int TWO = 1;

		public Player ()
		{
		}
	}
}
