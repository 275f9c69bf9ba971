/// <summary>
/// Declares the settings operations: show and play by a flag, and toggle mute, shake, dive and a
/// button.
/// </summary>
public interface ISettingControl
{
	void ShowSetting(bool em);
	void PlaySetting(bool em);
	void ToggleMute(bool em);
	void ToggleShake(bool em);
	void ToggleDive(bool em);
	void ToggleButton(bool em);
}
