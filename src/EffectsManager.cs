/*
 * Spawns short-lived spark effects: a caller passes a world point to SpawnSparks on the shared
 * Instance, which clones SparksPrefab there with no rotation and destroys the clone SparksLifetime
 * seconds later.
 */
using UnityEngine;

public class EffectsManager : MonoBehaviour
{
	public static EffectsManager Instance;

	public GameObject SparksPrefab;
	public float SparksLifetime;

	private void Awake()
	{
		Instance = this;
	}

	public void SpawnSparks(Vector3 point)
	{
		GameObject sparks = Instantiate(SparksPrefab, point, Quaternion.identity) as GameObject;
		Destroy(sparks, SparksLifetime);
	}
}
