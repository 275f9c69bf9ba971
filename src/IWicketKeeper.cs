/// <summary>
/// Declares one call that sends the keeper back to keeping.
/// </summary>
public interface IWicketKeeper
{
	void GoBackToKeeping();
}
