/*
 * Spawns pickups around the pitch. SpawnCoin(n) does nothing when n is past the probabilites
 * array, forces a power-up when n is negative, and otherwise rolls probabilites[n] for any spawn
 * and diveProbs[n] for a power-up over a coin. Only one placement coroutine is pending at a time,
 * because each new call stops the previous one. Spawned objects are parented here, which lets
 * ResetCoins reach them all.
 */
using UnityEngine;
using System.Collections;

public class CoinSpawner : MonoBehaviour, ICoinSpawner
{
	public float minZ;
	public string coinName;
	public string powerUpName;

	GameObject coin;
	GameObject powerup;
	IBatsman b1;
	IEnumerator pending;

	public float[] probabilites = new float[0];
	public float[] diveProbs = new float[0];
	public float maxZ = 1;
	public float waitTime;

	// Use this for initialization
	void Start ()
	{
		coin = Resources.Load(coinName) as GameObject;
		powerup = Resources.Load(powerUpName) as GameObject;
		b1 = GameObject.FindGameObjectWithTag("Batsman1").GetComponent<IBatsman>();
	}

	public void SpawnCoin(int n)
	{

		// diveProbs must be at least as long as probabilites for every n that passes this check.
		if(n >= probabilites.Length){
			return ;
		}

		if(pending != null)
			StopCoroutine(pending);
		if(n < 0)
		{
			StartCoroutine(pending = PlacePowerUp());	
		}else
		{
			float prob = probabilites[n];
			float random = Random.Range(0f,1f);
			// For example, with prob 0.4 a roll of 0.25 spawns something and a roll of 0.6 spawns
			// nothing.
			if(random < prob)
			{
				float diveSpawn = Random.Range(0f,1f);
				// The tutorial never gets power-ups from the random roll, though a negative n
				// still forces one.
				if(diveSpawn < diveProbs[n] && !TutorialControl.instance.IsTutorial())
					StartCoroutine(pending = PlacePowerUp());
				else
					StartCoroutine(pending = PlaceCoin());
			}
		}
		return ;
	}

	public void ResetCoins()
	{
		if(pending != null)
			StopCoroutine(pending);
		// Each child plays the shrink-away animation and destroys itself afterward, so each one
		// must carry a CoolSpawner.
		for (int i = transform.childCount-1; i>=0; i--)
		{
			CoolSpawner cs =  transform.GetChild(i).GetComponent<CoolSpawner>();
			cs.KillThis(true);
		}
	}

	IEnumerator PlacePowerUp()
	{
		float wt = waitTime;
		int sign = 1;
		int r = Random.Range(0, 100);
		if(r > 50)
			sign = -1;

		// The striker check decides the side in every case: x is 0.2 when Batsman1 is striker and
		// -0.2 otherwise.
		if(b1.IsStriker()){
			sign = 1;
		}else
		{
			sign = -1;
		}
		Vector3 pos = new Vector3(sign * 0.2f,0.5f, 0);
		// The tutorial may change the wait and the position through ref before the delay starts.
		TutorialControl.instance.SpawningDive(ref wt, ref pos);
		yield return new WaitForSeconds(wt);
		GameObject c =  Instantiate(powerup, pos, Quaternion.Euler(90,0,0)) as GameObject;
		c.transform.parent = transform;
	}

	IEnumerator PlaceCoin()
	{
		yield return new WaitForSeconds(waitTime);
		int sign = 1;
		int r = Random.Range(0, 100);
		if(r > 50)
			sign = -1;

		if(b1.IsStriker()){
			sign = 1;
		}else
		{
			sign = -1;
		}
		Vector3 pos = new Vector3(sign * 0.2f,0.5f, 0);
		GameObject c =  Instantiate(coin, pos, Quaternion.Euler(90,0,0)) as GameObject;
		
		c.transform.parent = transform;
	}
}
