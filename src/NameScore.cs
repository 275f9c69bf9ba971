/// <summary>
/// A leaderboard entry; score is text, "-1" when there is none. A struct: SocialControl writes its
/// field without new.
/// </summary>
public struct NameScore
{
	public string playerName;
	public string score;
}
