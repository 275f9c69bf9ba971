/// <summary>
/// Declares one operation, setting an integer state.
/// </summary>
public interface IFreeTeamGift
{
	void SetState(int n);
}
