/// <summary>
/// Typed names for GST's states; LevelGenerator casts them to int for GST.CurrentState.
/// </summary>
public enum GameState
{
	FIELDING = GST.GAME_PLAY,
	GAME_LOSE = GST.GAME_OVER,
	GAME_WIN = GST.GAME_WON
}
