/*
 * Stores one SpacialPackID on a team tile for later lookup.
 */
using UnityEngine;

public class TeamIDScript : MonoBehaviour {
	public SpacialPackID teamid;
	public void SetTeamId(SpacialPackID id){
		teamid = id;
	}
	public SpacialPackID GetTeamId()
	{
		return teamid;
	}
}
