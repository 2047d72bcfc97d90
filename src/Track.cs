/*
 * Keeps traffic flowing around the player. Each frame it drops destroyed or passed cars from
 * SpawnedTraffic and, while under the cap, tries one spawn ahead of the player in a random lane.
 * It does nothing once the game is over or when there is no player.
 */
using System.Collections.Generic;
using UnityEngine;

public class Track : MonoBehaviour
{
	public static Track Instance;

	public int LaneNumber;
	public float LaneWidth;

	[Header("Traffic")]
	public GameObject[] TrafficPrefabs;
	public int MaximumTraffic;
	[Tooltip("How far ahead of the player traffic appears.")]
	public float SpawnDistance;
	[Tooltip("How far behind the player traffic is removed.")]
	public float DespawnDistance;
	[Tooltip("The least distance between two cars of a lane when one appears.")]
	public float MinimumGap;

	[HideInInspector]
	public List<GameObject> SpawnedTraffic = new List<GameObject>();

	private void Awake()
	{
		Instance = this;
	}

	// The centre of a lane, counted from the left.
	public float GetLanePosition(int lane)
	{
		// With 4 lanes that are 4 wide, lane 0 is at -6 and lane 3 at 6.
		return (lane - (LaneNumber - 1) / 2f) * LaneWidth;
	}

	// The lane whose centre is nearest to the car.
	public int GetCarLane(Car car)
	{
		// This is the inverse of GetLanePosition, rounded and clamped: x = -2 gives -0.5 + 1.5 =
		// 1.
		return Mathf.Clamp(Mathf.RoundToInt(car.transform.position.x / LaneWidth + (LaneNumber - 1) / 2f), 0, LaneNumber - 1);
	}

	private void Update()
	{
		Car player = Car.PlayerInstance;

		if (!player || GameManager.Instance.GameOver)
		{
			return;
		}

		float playerZ = player.transform.position.z;

		// Walking backwards keeps RemoveAt from shifting entries that are not yet checked.
		for (int i = SpawnedTraffic.Count - 1; i >= 0; i--)
		{
			if (SpawnedTraffic[i] == null)
			{
				SpawnedTraffic.RemoveAt(i);
			}
			else if (SpawnedTraffic[i].transform.position.z < playerZ - DespawnDistance)
			{
				Destroy(SpawnedTraffic[i]);
				SpawnedTraffic.RemoveAt(i);
			}
		}

		if (SpawnedTraffic.Count < MaximumTraffic)
		{
			Spawn(playerZ + SpawnDistance);
		}
	}

	private void Spawn(float z)
	{
		int lane = Random.Range(0, LaneNumber);

		foreach (GameObject traffic in SpawnedTraffic)
		{
			if (GetCarLane(traffic.GetComponent<Car>()) == lane && Mathf.Abs(traffic.transform.position.z - z) < MinimumGap)
			{
				// A blocked lane is not retried; the next frame picks a new random lane.
				return;
			}
		}

		GameObject car = Instantiate(TrafficPrefabs[Random.Range(0, TrafficPrefabs.Length)], new Vector3(GetLanePosition(lane), 0, z), Quaternion.identity) as GameObject;

		// In TwoWay the left half of the lanes comes towards the player.
		car.GetComponent<Car>().ReverseDirection = GameInfo.Instance.GameType == GameType.TwoWay && lane < LaneNumber / 2;

		SpawnedTraffic.Add(car);
	}
}
