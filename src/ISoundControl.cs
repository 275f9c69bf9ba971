/// <summary>
/// Marks the sound player; callers use SoundControl.instance.
/// </summary>
public interface ISoundControl
{
}
