/// <summary>
/// Marks the batsman's touch input; nothing calls through it.
/// </summary>
public interface IInputable
{
}
