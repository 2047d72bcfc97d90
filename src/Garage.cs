/*
 * Cycles through the garage's cars with wrap-around, starting from the saved selection, and in
 * each frame writes the browsed index back to GameInfo when that car may be driven.
 */
using UnityEngine;

public class Garage : MonoBehaviour
{
	public static Garage Instance;

	public Car[] Cars;

	[HideInInspector]
	public int CurrentCarIndex;

	public Car CurrentCar
	{
		get { return Cars[CurrentCarIndex]; }
	}

	private void Awake()
	{
		Instance = this;
		CurrentCarIndex = GameInfo.Instance.SelectedCarIndex;
	}

	private void Update()
	{
		// Only an unlocked car can be the one that is driven.
		if (!CurrentCar.Locked && GameInfo.Instance.SelectedCarIndex != CurrentCarIndex)
		{
			GameInfo.Instance.SelectedCarIndex = CurrentCarIndex;
		}
	}

	public void SwitchLeft()
	{
		// Adding Cars.Length keeps the operand non-negative, since the C# % operator keeps the
		// sign; with 3 cars, 0 goes to 2. Cars must not be empty.
		CurrentCarIndex = (CurrentCarIndex + Cars.Length - 1) % Cars.Length;
	}

	public void SwitchRight()
	{
		CurrentCarIndex = (CurrentCarIndex + 1) % Cars.Length;
	}
}
