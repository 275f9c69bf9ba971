/// <summary>
/// Declares the HUD's operations: setting its counters and target, updating the score and balls,
/// toggling its panel, six button and HUD, showing text, and returning extra time as a float.
/// </summary>
public interface IHUDControl
{
	void SetHUDVariables(int totalRuns, int currRuns, int totalBall, int currBalls, int targetScore, int currentSco);
	void UpdateScore(int totalScore, int currentRuns);
	void Update_Score();
	void UpdateBalls(int b);
	void ShowUPText();
	float ExtraTime();
	void TogglePanel(bool em);
	void ToggleSixButton(bool em);
	void ToggleHudOn(bool em);
	void ToggleHUD(bool em);
	void ActiveIt();
}
