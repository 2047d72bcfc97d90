/*
 * Tracks one run's score and its pause, restart, quit and game-over flow. Update adds the player's
 * distance, seconds above HighspeedLimit and, in one-on-one, seconds ahead of the opponent; this
 * class only sums Overtakes and Planes and never raises them. ClearScore needs the player car to
 * exist, since Distance is measured from the z it records. Over, run as a coroutine, stops further
 * counting, pays cash and shows Game Over after a delay.
 */
using System.Collections;
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager Instance;

	[HideInInspector]
	public bool GameOver;

	[HideInInspector]
	public bool Paused;

	[Header("Run")]
	public float Distance;
	public float Highspeed;
	public float InfrontOfOpponent;
	public int Overtakes;
	public int Planes;

	[Header("Score")]
	public float DistanceFactor;
	public float HighspeedFactor;
	public float OpponentFactor;
	public float OvertakesFactor;
	public float PlaneFactor;
	[Tooltip("Cash paid per point of score.")]
	public float ScoreFactor;

	[Tooltip("Speed (as Car.Speed gives it) above which the time counts as high speed.")]
	public float HighspeedLimit;
	[Tooltip("Seconds between the crash and the Game Over screen.")]
	public float GameOverDelay;
	[Tooltip("The game-end interstitial shows on every step-th game.")]
	public int InterstitialStep;

	private float startDistance;

	public int Score
	{
		get
		{
			// With the game scene's factors, a distance of 1000, 5 s at high speed, 2 overtakes
			// and 1 plane give 100 + 50 + 100 + 100 = 350.
			return Mathf.RoundToInt(Distance * DistanceFactor + Highspeed * HighspeedFactor + InfrontOfOpponent * OpponentFactor + Overtakes * OvertakesFactor + Planes * PlaneFactor);
		}
	}

	private void Awake()
	{
		Instance = this;
	}

	private void Update()
	{
		Car player = Car.PlayerInstance;

		if (GameOver || Paused || !player)
		{
			return;
		}

		Distance = player.transform.position.z - startDistance;

		if (player.Speed > HighspeedLimit)
		{
			Highspeed += Time.deltaTime;
		}

		Car opponent = Car.OpponentInstance;
		if (GameInfo.Instance.GameType == GameType.OneOnOne && opponent && player.transform.position.z > opponent.transform.position.z)
		{
			InfrontOfOpponent += Time.deltaTime;
		}
	}

	public void ClearScore()
	{
		startDistance = Car.PlayerInstance.transform.position.z;
		Distance = 0;
		Highspeed = 0;
		InfrontOfOpponent = 0;
		Overtakes = 0;
		Planes = 0;
	}

	public void Pause()
	{
		Paused = true;
		Time.timeScale = 0;
		Menu.Instance.Activate("Pause");
	}

	public void Unpause()
	{
		Paused = false;
		Time.timeScale = 1;
		// Back to the screen the back button paused from, ready to pause again.
		AndroidNativeBackButton.Instance.GoBack();
	}

	public void Restart()
	{
		// Time.timeScale is global and survives a level load, so it is reset here and in Quit, or
		// a scene loaded after Pause would start frozen.
		Time.timeScale = 1;
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Quit()
	{
		Time.timeScale = 1;
		GameInfo.Instance.ShowGarage = true;
		Application.LoadLevel("Menu");
	}

	public IEnumerator Over()
	{
		// This is set first so that this Update and Track stop counting, spawning and despawning
		// during the delay.
		GameOver = true;

		int score = Score;
		// A score of 350 pays RoundToInt(350 * 0.5) = 175 with the game scene's ScoreFactor.
		StoreManager.Instance.AddFunds(Mathf.RoundToInt(score * ScoreFactor));
		GameOverLeaderboardsButton.Score = score;

		if (!AdManager.Instance.noAds)
		{
			AdManager.Instance.ShowInterstitialAtStep(InterstitialStep);
		}

		yield return new WaitForSeconds(GameOverDelay);

		Menu.Instance.Activate("Game Over");
	}
}
