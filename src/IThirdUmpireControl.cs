/// <summary>
/// Declares setting an integer state and handling the DRS view ad button.
/// </summary>
public interface IThirdUmpireControl
{
	void SetState(int n);
	void DRSViewAdButton();
}
