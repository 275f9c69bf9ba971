/// <summary>
/// Tutorial screens beside TutGUI.SetState's numbered ones (0-19), so they must stay outside 0-19.
/// </summary>
public enum TutorialStates
{
	TAP = -1,
	UNTIL_SWIPE = -2,
	SWIPE = -3
}
