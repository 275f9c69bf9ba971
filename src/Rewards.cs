/// <summary>
/// What finishing an objective level gives; None gives nothing.
/// </summary>
public enum Rewards
{
	None,
	NewTeams,
	PerfectRunCount,
	OverthrowsPercentage
}
