/// <summary>
/// Objective difficulty; set in the inspector on each level and each objective list.
/// </summary>
public enum Modes
{
	Easy,
	Medium,
	Hard
}
