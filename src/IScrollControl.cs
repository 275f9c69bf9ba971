/// <summary>
/// Declares toggling activation by a flag and deactivating either the setting button or the object
/// itself.
/// </summary>
public interface IScrollControl
{
	void ToggleActivate(bool em);
	void Deactive_SettingButton();
	void DeactiveYourself();
}
