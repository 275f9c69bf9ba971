/// <summary>
/// Declares one call that shows the panel according to a boolean flag.
/// </summary>
public interface IPanelControl
{
	void ShowPanel(bool em);
}
