/*
 * Spins the object every physics step, scaling the per-axis speeds by the fixed timestep.
 */
using UnityEngine;

public class RotateGameObject : MonoBehaviour {

	public float rot_speed_x;
	public float rot_speed_y;
	public float rot_speed_z;
	public bool local;

	// Use this for initialization
	void Start () {
	
	}
	
	void FixedUpdate () {
		if (local) {
			// Local mode uses only rot_speed_x, turning the object around its own up axis.
			transform.RotateAroundLocal (transform.up, Time.fixedDeltaTime * rot_speed_x);
		} else {
			transform.Rotate (Time.fixedDeltaTime * new Vector3 (rot_speed_x, rot_speed_y, rot_speed_z));
		}

	}
}
