/// <summary>
/// An objective picked for the current level. A struct: ObjectiveScript fills array slots without new.
/// </summary>
public struct SortData
{
	public string tempString;
	public int tempObjectiveNum;
	public int tempDetail;
}
