/// <summary>
/// Declares a single operation that resets the coins.
/// </summary>
public interface ICoinSpawner
{
	void ResetCoins();
}
