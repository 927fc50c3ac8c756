namespace AssemblyCSharp
{
	public class Player
	{
		public Player ()
		{
		}
	}
}
