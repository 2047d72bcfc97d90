/*
 * Keeps a traffic car at full throttle; once the game is over it brakes and eases its rigidbody
 * toward a stop, and the first time the player's z passes its own it adds one overtake.
 */
using UnityEngine;

public class TrafficCar : MonoBehaviour
{
	private Car car;

	private bool overtaken;

	private void Start()
	{
		car = GetComponent<Car>();
	}

	private void Update()
	{
		if (GameManager.Instance.GameOver)
		{
			car.Accelerator = 0;
			car.Brakes = 1;
			GetComponent<Rigidbody>().velocity = Vector3.Lerp(GetComponent<Rigidbody>().velocity, Vector3.zero, Time.deltaTime);
			return;
		}

		car.Accelerator = 1;
		car.Brakes = 0;

		if (!overtaken && Car.PlayerInstance.transform.position.z > transform.position.z)
		{
			overtaken = true;
			GameManager.Instance.Overtakes++;
		}
	}
}
