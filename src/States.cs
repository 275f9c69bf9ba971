/// <summary>
/// WICKET is GST's play state, in which TimeControl speeds the game up with the streak.
/// </summary>
public enum States
{
	WICKET = GST.GAME_PLAY
}
