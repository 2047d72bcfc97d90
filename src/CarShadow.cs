using UnityEngine;

public class CarShadow : MonoBehaviour {

	// Use this for initialization

	void Start () {}

	

	void LateUpdate () {

		transform.rotation = Quaternion.Euler(0, transform.eulerAngles.y, 0);

	}

}
