/// <summary>
/// Declares setting a state, a score and a wait time, and killing all taps.
/// </summary>
public interface ILevelGUIControl
{
	void SetState(int n);
	void SetScore(int n);
	void SetWaitTime(float wt);
	void KillAllTap();
}
