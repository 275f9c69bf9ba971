/*
 * On every enable, puts one of three sprites, chosen at random, on this object's UI Image.
 */
using UnityEngine;

public class SixSiddhu : MonoBehaviour {

	public Sprite cheerleader1, cheerleader2, cheerleader3;

	Sprite currentSprite;

	void OnEnable()
	{
		// With int arguments the upper bound is excluded, so rand is 1, 2 or 3 and each value has
		// a case.
		int rand = Random.Range(1,4);

		switch (rand)
		{
			case 1: currentSprite = cheerleader1;
					break;

			case 2: currentSprite = cheerleader2;
					break;

			case 3: currentSprite = cheerleader3;
					break;
		}

		this.GetComponent<UnityEngine.UI.Image>().sprite = currentSprite; 

	}
}
