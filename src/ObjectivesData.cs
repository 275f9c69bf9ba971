/// <summary>
/// One objective: its text with the detail inserted at detailPlace, the detail values, and the
/// level from which it may appear.
/// </summary>
[System.Serializable]
public class ObjectivesData
{
	public string displayText;
	public int detailPlace;
	public int[] details;
	public int limit;
}
