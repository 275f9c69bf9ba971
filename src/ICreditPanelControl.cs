/// <summary>
/// Declares one call that shows the panel according to a boolean flag.
/// </summary>
public interface ICreditPanelControl
{
	void ShowPanel(bool em);
}
