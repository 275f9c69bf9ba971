/// <summary>
/// Store item ids. Each team or pack has one id, used as its item id, market product id and
/// PlayerPrefs flag, so both functions must give the same string for the same item.
/// </summary>
public static class STI
{
	/// <summary>
	/// Every caller passes false or leaves it out; the id does not depend on it.
	/// </summary>
	public static string GetTeamID(SpacialPackID id, bool flag = false)
	{
		return GetSpacialPackID(id);
	}

	public static string GetSpacialPackID(SpacialPackID id)
	{
		return id.ToString().ToLowerInvariant();
	}
}
