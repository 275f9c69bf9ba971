using UnityEngine;

/// <summary>
/// Sprite state of a batsman: each state shows the sprite named spriteName + state from the batting
/// team's sheet, and a state with no sprite keeps the last one shown.
/// </summary>
public class BatsmanAnimation : MonoBehaviour, IAnimatable
{
	public SpriteRenderer body;
	public string spriteName = "Batsman_";

	protected Sprite[] list;
	int currentState;

	/// <summary>
	/// em picks the previous standard team's sheet, which batsman2 wears while a special pack bats.
	/// </summary>
	public virtual void LoadList(bool em)
	{
		list = em ? TeamHandler.instance.getOldBatsmenList() : TeamHandler.instance.getBatsmenList();
		ShowSprite();
	}

	public void SetState(int st)
	{
		currentState = st;
		ShowSprite();
	}

	public void SetScale(float z, float x = 1)
	{
		body.transform.localScale = new Vector3(x, 1f, z);
	}

	protected void ShowSprite()
	{
		// Nothing is shown until a team sheet is loaded.
		if (list == null)
			return;
		for (int i = 0; i < list.Length; i++)
		{
			if (list[i].name == spriteName + currentState)
			{
				body.sprite = list[i];
				break;
			}
		}
	}
}
