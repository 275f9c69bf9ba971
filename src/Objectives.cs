/// <summary>
/// One difficulty mode's objective list; modeName prefixes its PlayerPrefs keys.
/// </summary>
[System.Serializable]
public class Objectives
{
	public string modeName;
	public Modes mode;
	public ObjectivesData[] objectives;
}
