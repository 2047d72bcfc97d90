using UnityEngine;

public class StartUp : MonoBehaviour {

	// Use this for initialization
	void Start () {
		int numRuns = PlayerPrefs.GetInt ("runs", 0);
		numRuns++;
		PlayerPrefs.SetInt ("runs", numRuns);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
