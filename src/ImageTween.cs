using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While enabled, cycles an Image through the team sprites every 0.2 s, finding each short name by
/// sprite name in GUIControl.list.
/// </summary>
public class ImageTween : MonoBehaviour {

	int i = 1;
	void OnEnable() {
		i = 1;
		StartCoroutine (ChangeTeam ());
	}
	IEnumerator ChangeTeam() {
		for (int i=1;i<13;i++) {
			string nm = GetTeamShortName (i);
			List<Sprite> sp = GUIControl.list;
			for (int a = 0; a < sp.Count; a++) {
				if (sp [a].name == nm) {
					GetComponent<Image> ().sprite = sp [a];
					break;
				}
			}
			// Setting i to 0 lets the loop's i++ restart at 1, so the cycle from 1 to 12 never
			// ends. A name with no matching sprite leaves the previous one shown.
			if (i >= 12) {
				i = 0;
			}
			yield return new WaitForSeconds (0.2f);
		}
	}
	public string GetTeamShortName(int t) {
		switch (t) {
		case 1: return "HYD"; 
		case 2: return "SA"; 
		case 3: return "ENG"; 
		case 4: return "IND"; 
		case 5: return "AUS"; 
		case 6: return "BAN"; 
		case 7: return "NZ"; 
		case 8: return "CHE"; 
		case 9: return "NAM"; 
		case 10: return "KOL"; 
		case 11: return "UAE"; 
		case 12: return "PUN"; 
		default: return "IND"; 
		}
	}
}
