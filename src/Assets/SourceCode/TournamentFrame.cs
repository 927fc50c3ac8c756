// What the tournament screen shows: the waiting room, or the bracket (hierarchy) once it has started.
public enum TournamentFrame
{
	/// <summary>
	/// The first member, so it is the default value of a TournamentFrame field.
	/// </summary>
	waiting,
	hierachy
}
