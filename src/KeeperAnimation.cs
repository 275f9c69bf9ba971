/// <summary>
/// The keeper's sprite state, drawn from the fielding team's sheet.
/// </summary>
public class KeeperAnimation : BatsmanAnimation
{
	public override void LoadList(bool em)
	{
		list = TeamHandler.instance.getFielderList();
		ShowSprite();
	}
}
