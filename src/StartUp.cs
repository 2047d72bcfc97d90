using UnityEngine;

public class StartUp : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int numRuns = PlayerPrefs.GetInt ("runs", 0);
		numRuns++;
		PlayerPrefs.SetInt ("runs", numRuns);

		bool firstRun = numRuns == 1;
		bool secondRun = numRuns == 2;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
