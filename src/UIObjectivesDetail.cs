/// <summary>
/// Display text of one objective, shared by all modes, and where its detail is inserted.
/// </summary>
[System.Serializable]
public class UIObjectivesDetail
{
	public string displayText;
	public int detailPlace;
}
