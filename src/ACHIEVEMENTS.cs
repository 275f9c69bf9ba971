/// <summary>
/// AchievementsDirector maps each to its achievement id string.
/// </summary>
public enum ACHIEVEMENTS
{
	MASTERBLASTER,
	VETERAN,
	SPRINT_KING,
	OPPORTUNIST,
	HOT_STREAK
}
