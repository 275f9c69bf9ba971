/// <summary>
/// Declares two calls: start bowling and go back to the run-up.
/// </summary>
public interface IBowler
{
	void StartBowling();
	void GoBackToRunUp();
}
