// Stands in for Unity's social platform types (UnityEngine.SocialPlatforms): types only.
namespace UnityEngine.SocialPlatforms
{
	public interface IUserProfile { }

	public interface ILeaderboard { }
}
