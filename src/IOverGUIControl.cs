/// <summary>
/// Declares setting an integer state and an integer score.
/// </summary>
public interface IOverGUIControl
{
	void SetState(int n);
	void SetScore(int n);
}
