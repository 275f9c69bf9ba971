/// <summary>
/// Declares one operation, setting an integer state.
/// </summary>
public interface ICDControl
{
	void SetState(int n);
}
