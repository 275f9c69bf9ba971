/// <summary>
/// Declares one operation, setting an integer state.
/// </summary>
public interface IScreenShotControl
{
	void SetState(int n);
}
