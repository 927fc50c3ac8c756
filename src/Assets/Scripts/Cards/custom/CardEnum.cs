// Card numbers the custom cards name; a Mud Golem is a plain resource card (number 0, no script).
public static class CardEnum
{
	public const int MUD_GOLEM = 0;
}
