/// <summary>
/// Marks the crease glow; nothing calls through it.
/// </summary>
public interface IGlowable
{
}
