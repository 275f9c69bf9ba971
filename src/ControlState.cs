/// <summary>
/// Back-key states read by AdControl: a video watched while the review (DRS) panel is up pays for the
/// review instead of giving coins.
/// </summary>
public static class ControlState
{
	public const int TUTORIALGAME = AndroidBackButton.THIRD_UMPIRE;
}
