/// <summary>
/// Declares toggling activation by a flag and setting an integer state.
/// </summary>
public interface IGiftControl
{
	void ToggleActivate(bool em);
	void SetState(int n);
}
