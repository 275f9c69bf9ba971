/// <summary>
/// Flight kind for BallControl.MoveToPos; GUIControl's intro ball passes Down.
/// </summary>
public enum MoveType
{
	Down
}
