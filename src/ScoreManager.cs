/*
 * Registers itself as Instance on Awake and holds no state of its own.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
	public static ScoreManager Instance;

	private void Awake()
	{
		Instance = this;
	}
}
