/// <summary>
/// What finishing an objective level gives.
/// </summary>
public enum Rewards
{
	NewTeams,
	PerfectRunCount,
	OverthrowsPercentage
}
