/// <summary>
/// Marks a mover (batsman, bowler, camera); nothing calls through it.
/// </summary>
public interface IMoveable
{
}
