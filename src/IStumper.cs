/// <summary>
/// Marks a player who can run out at the stumps; nothing calls through it.
/// </summary>
public interface IStumper
{
}
