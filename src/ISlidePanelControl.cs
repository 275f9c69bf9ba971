/// <summary>
/// Declares one call that toggles the panel's active state by a boolean flag.
/// </summary>
public interface ISlidePanelControl
{
	void ToggleActive(bool em);
}
