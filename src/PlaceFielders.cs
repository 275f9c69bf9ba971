/*
 * Spawns fielder prefabs at random slots from five position lists and marks some of them as stars.
 * setFieldConfig stores how many fielders each area gets. place destroys old children and fills
 * the four quadrants in a fixed order, each skipping slot indexes returned for the one before. It
 * then fills the center and starts a coroutine that turns random children into stars. Each fielder
 * is parented here and added to its area's list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlaceFielders : MonoBehaviour {

	public List<Vector3> upperLeftQuadrant;
	public List<Vector3> upperRightQuadrant;
	public List<Vector3> bottomLeftQuadrant;
	public List<Vector3> bottomRightQuadrant;
	public List<Vector3> centerBox;

	public int upperLeftFielders, upperRightFielders, bottomLeftFielders, bottomRightFielders, centerFielders;
	public string fielderName;

	private int starFieldersTotal;

	public List<IFielder> upperLeftFielderList = new List<IFielder>();
	public List<IFielder> upperRightFielderList = new List<IFielder>();
	public List<IFielder> bottomLeftFielderList = new List<IFielder>();
	public List<IFielder> bottomRightFielderList = new List<IFielder>();
	public List<IFielder> centerFielderList = new List<IFielder>();

	// Use this for initialization
	void Start () {
		// If setFieldConfig runs before Start, the star count it set is cleared here.
		starFieldersTotal = 0;
	}

	public void setFieldConfig(int uL, int uR, int bL, int bR, int c, int st = 0){ //setting conifgutation of the field
		upperLeftFielders   = uL;
		upperRightFielders  = uR;
		bottomLeftFielders  = bL;
		bottomRightFielders = bR;
		centerFielders  = c;
		starFieldersTotal = st;
	}


	public void place () {
		upperLeftFielderList.Clear ();
		upperRightFielderList.Clear ();
		bottomLeftFielderList.Clear ();
		bottomRightFielderList.Clear ();
		centerFielderList.Clear ();
		//destroy previous fielders
		int childs = transform.childCount;
		// Destroy is deferred to the end of the frame, so these children still count in childCount
		// until then.
		for (int i = childs - 1; i >= 0; i--) {
			Destroy(transform.GetChild(i).gameObject);
		}
		List<int> placedLocations = new List<int> ();
		List<int> upperLeftIndexes = addFielders (upperLeftFielders, upperLeftQuadrant, "upperLeft", placedLocations);
		// Each avoid list is the slot indexes returned for the previous quadrant, e.g. upperLeft
		// taking slot 2 makes upperRight skip its own slot 2; bottomLeft also skips upperLeft's
		// first index.
		List<int> placedIndexes = addFielders (upperRightFielders, upperRightQuadrant, "upperRight", upperLeftIndexes);
		placedIndexes = addFielders (bottomRightFielders, bottomRightQuadrant, "bottomRight", placedIndexes);
		if (upperLeftIndexes.Count > 0)
			placedIndexes.Add (upperLeftIndexes [0]);
		placedIndexes = addFielders (bottomLeftFielders, bottomLeftQuadrant, "bottomLeft", placedIndexes);

		//now lets populate the center
		AddCenterFielders (centerFielders, centerBox, "center");

		StartCoroutine(makeStarFielders(starFieldersTotal));
	}


	private void AddCenterFielders(int n, List<Vector3> c, string s){
		float numToPlace = (float)n;
		float totalCenter = (float)c.Count;
		List<int> placedLocations = new List<int> ();
		// Each slot is taken with probability fielders left over slots left, e.g. 2 of 4 slots:
		// the first has 0.5, and prob reaches 1 once the two counts are equal; asking for more
		// fielders than slots fills every slot.
		for (int i = 0; i < c.Count; i++) {
			float rand = UnityEngine.Random.Range (0f, 1f);
			float prob = numToPlace / totalCenter;
			if (rand < prob) {
				numToPlace -= 1f; //placed a fielder successfully
				placedLocations.Add (i); //add the indexes of the placed fielders
			}
			totalCenter -= 1;
			// With n of 0 nothing is placed and the loop stops after the first slot.
			if (numToPlace == 0f)
				break;
		}
		for (int k = 0; k < placedLocations.Count; k++) { //put the fielder
			putFielderAtPos (c [placedLocations [k]], s + k, s);
		}
	}


	private IEnumerator makeStarFielders(int n){
		// Waits a physics step before counting children, since the Destroy calls in place are
		// deferred and would otherwise still be counted.
		yield return new WaitForFixedUpdate ();
		int childCount = transform.childCount;
		if (n > 0) {
			int starCount = Mathf.Min (n, childCount);
			List<int> indexes = new List<int> ();
			// Draws distinct child indexes by retrying duplicates; starCount is capped at
			// childCount so enough distinct indexes exist.
			while(indexes.Count < starCount){
				int x = UnityEngine.Random.Range(0,childCount);
				if(!indexes.Contains(x)){
					indexes.Add (x);
				}
			}
			for (int i = 0 ; i < indexes.Count; i++){
				IFielder f = transform.GetChild(indexes[i]).GetComponent<IFielder>();
				f.MakeStar();
			}
		}
	}


	private List<int> addFielders(int numN, List<Vector3> pos, string type, List<int> avoidList){
		//we have numN to place and provide there are empty slots..
		float numToPlace = (float)numN;
		float totalAvail = (float)pos.Count;
		List<int> placedLocations = new List<int> ();
		List<Vector3> diffGoals =  new List<Vector3> ();
		List<int> indexes = new List<int> ();

		for(int i = 0; i < pos.Count; i++){
			// Taken slots are dropped first, so diffGoals holds only free positions and i below
			// indexes diffGoals, not pos.
			if(avoidList.Contains(i)){ continue; }
			diffGoals.Add(pos[i]);
		}
		totalAvail = (float)diffGoals.Count;
		if(totalAvail == 0f){ return new List<int>();}
		for (int i = 0; i < diffGoals.Count; i++) {
			float rand = UnityEngine.Random.Range (0f, 1f);
			float prob = numToPlace / totalAvail;
			if (rand < prob) {
				numToPlace -= 1f; //placed a fielder successfully
				placedLocations.Add (i); //add the indexes of the placed fielders
				// Records the index in the full pos list for the next caller's avoid list; IndexOf
				// returns the first equal vector.
				indexes.Add(pos.IndexOf(diffGoals[i]));
			}
			totalAvail -= 1;
			if (numToPlace == 0f)
				break;
		}

		//so placedLocations are the locations the are filled. Now we have put em fielders onto their spots.
		for (int k = 0; k < placedLocations.Count; k++) { //put the fielder
			// Names are the type plus a counter, e.g. "upperRight0", "upperRight1".
			putFielderAtPos (diffGoals[placedLocations [k]], type + k, type);
		}
		return indexes;
	}


	public void putFielderAtPos(Vector3 p, string name, string posClass){ //instantiate and get the reference to the game object
		// Loads the prefab named fielderName from Resources on every call.
		GameObject fielder = Instantiate (Resources.Load (fielderName), p, Quaternion.identity) as GameObject;
		fielder.transform.parent = transform;
		fielder.name = name;
		IFielder f = fielder.GetComponent<IFielder> ();
		// Quadrant fielders get radius 4.5, center ones 3; an unknown posClass is neither listed
		// nor given a radius.
		switch (posClass) {
		case "upperLeft":
			upperLeftFielderList.Add (f);
			f.SetRadius(4.5f);
			break;
		case "upperRight":
			upperRightFielderList.Add (f);
			f.SetRadius(4.5f);
			break;
		case "bottomLeft":
			bottomLeftFielderList.Add (f);
			f.SetRadius(4.5f);
			break;
		case "bottomRight":
			bottomRightFielderList.Add (f);
			f.SetRadius(4.5f);
			break;
		case "center":
			centerFielderList.Add (f);
			f.SetRadius(3f);
			break;
		default:
			break;
		}
	}

}
