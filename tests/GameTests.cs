/*
 * Plays the game end to end on the engine's Player: each test reaches a race through the menus or
 * by setting fields, then drives frames, touches, keys and tilt, and checks cars, scenes, cash and
 * what the last frame drew. ToGame walks from the main menu into a race of the chosen type and
 * time of day. Traffic adds a car relative to the player, and Crash puts an oncoming one in the
 * player's lane and runs frames until it hits. Die crashes from one point of durability and waits
 * for the game over screen. Times are frames of a thirtieth of a second, so Wait(1) is 30 frames.
 */
using System.Globalization;
using System.Linq;
using cydarel.Plugins.MobivatePayment;
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	static Car Me
	{
		get { return Car.PlayerInstance; }
	}

	static Rigidbody Body(Car car)
	{
		return car.GetComponent<Rigidbody>();
	}

	static void ToGame(string type = "ONE WAY", string time = "DAY")
	{
		ToMain();
		Click("PLAY");
		Click("RACE");
		Click(type);
		Click(time);
		// Player loads a requested scene only at the start of a frame, so these frames are where
		// the race the menu asked for is built and started.
		Player.Frames(2);
	}

	/// <summary>A car of the track's traffic, placed relative to the player as the track places one.</summary>
	static Car Traffic(float x, float dz, bool oncoming = false)
	{
		// The car goes dz units along z from the player, at the given x and ground height. Adding
		// it to SpawnedTraffic puts it in the list that the track's traffic assertions read.
		GameObject traffic = Object.Instantiate(Track.Instance.TrafficPrefabs[0], new Vector3(x, 0, Me.transform.position.z + dz), Quaternion.identity) as GameObject;
		traffic.GetComponent<Car>().ReverseDirection = oncoming;
		Track.Instance.SpawnedTraffic.Add(traffic);
		return traffic.GetComponent<Car>();
	}

	/// <summary>An oncoming car straight ahead, and frames until it is hit.</summary>
	static void Crash()
	{
		float before = Me.Durability;
		Traffic(Me.transform.position.x, 25, true);
		// At most 60 frames, two seconds; the loop stops on the first frame durability drops, so
		// the damage checked after comes from a single hit.
		for (int i = 0; i < 60 && Me.Durability == before; i++)
			Player.Frame();
		Assert.True(Me.Durability < before, "no crash");
	}

	static void Die()
	{
		Me.Durability = 1;
		Crash();
		Player.Wait(2.5f);
	}

	[Fact]
	public void DrivingByTouchSpeedsUpSteersAndTheCameraAndEngineFollow()
	{
		CultureInfo culture = CultureInfo.CurrentCulture;
		// German culture writes decimals with a comma, so starting under it catches numbers the
		// game formats and parses back by the current culture; the old culture returns even if
		// ToGame throws.
		CultureInfo.CurrentCulture = new CultureInfo("de-DE");
		try { ToGame(); } finally { CultureInfo.CurrentCulture = culture; }
		Assert.False(Logged("FormatException"));
		AudioSource engine = Me.transform.FindChild("Engine").GetComponent<AudioSource>();
		float startPitch = engine.pitch, startX = Me.transform.position.x;
		Transform camera = GameObject.Find("Main Camera").transform;

		Assert.True(Player.Hold(">"));
		Player.Wait(1);
		Assert.True(Me.Steering > 0.9f);
		Assert.True(Me.transform.position.x > startX + 2);
		Assert.Equal(0, Me.LeftTurnLight.GetComponent<Renderer>().material.color.a);
		Player.Release();
		Player.Wait(3);

		Assert.InRange(Body(Me).velocity.z, Me.MaximumSpeed - 1, Me.MaximumSpeed + 1);
		Assert.InRange(Me.transform.position.z - camera.position.z, 5, 15);
		Assert.InRange(Me.BrakeLights[0].GetComponent<Renderer>().material.color.a, 0, 0.05f);
		Assert.True(engine.pitch > startPitch + 0.3f);
	}

	[Fact]
	public void TiltSteersWithADeadzone()
	{
		ToMain();
		Click("OPTIONS");
		Player.Click(570, 390);
		Player.Frames(2);
		Assert.Equal(PlayerControlType.Tilt, GameInfo.Instance.ControlType);
		Click("BACK");
		Click("PLAY");
		Click("RACE");
		Click("ONE WAY");
		Click("DAY");
		Player.Frames(2);

		// A tilt of 0.03 leaves steering at 0 to two decimals, while -0.14 steers fully left, so
		// the dead zone ends between those two sizes of tilt.
		Input.acceleration = new Vector3(0.03f, 0, 0);
		Player.Wait(1);
		Assert.Equal(0, Me.Steering, 2);
		Input.acceleration = new Vector3(-0.14f, 0, 0);
		Player.Wait(1);
		Assert.True(Me.Steering < -0.9f);
		Assert.True(Me.transform.position.x < 0);
	}

	[Fact]
	public void TheEditorDrivesByKeyboard()
	{
		// KeyDown holds A until a KeyUp, while Key taps Space for one frame, so exactly one shot
		// is fired.
		Player.Editor = true;
		ToGame();
		int ammo = Me.CurrentAmmo;
		Player.KeyDown(KeyCode.A);
		Player.Key(KeyCode.Space);
		Player.Wait(1);
		Assert.True(Me.Steering < -0.9f);
		Assert.Equal(ammo - 1, Me.CurrentAmmo);
	}

	[Fact]
	public void TrafficAppearsAheadInLanesAndOncomingOnTheLeftInTwoWay()
	{
		ToGame("TWO WAY");
		Player.Wait(2);
		// After two seconds the traffic limit is filled. Each car is ahead, centred on its lane to
		// two decimals, oncoming exactly when x is below 0, and then moving toward negative z.
		GameObject[] first = Track.Instance.SpawnedTraffic.ToArray();
		Assert.Equal(Track.Instance.MaximumTraffic, first.Length);
		foreach (GameObject traffic in first)
		{
			Car car = traffic.GetComponent<Car>();
			Assert.True(traffic.transform.position.z > Me.transform.position.z);
			Assert.Equal(Track.Instance.GetLanePosition(Track.Instance.GetCarLane(car)), traffic.transform.position.x, 2);
			Assert.Equal(traffic.transform.position.x < 0, car.ReverseDirection);
			Assert.Equal(car.ReverseDirection, Body(car).velocity.z < 0);
		}

		Me.transform.position = Me.transform.position + Vector3.forward * 300;
		Player.Frames(2);
		Assert.All(first, traffic => Assert.True(traffic == null));
		Assert.True(GameManager.Instance.Overtakes >= first.Length);
		Assert.NotEmpty(Track.Instance.SpawnedTraffic);

		Car oncoming = Traffic(-6, 60, true);
		oncoming.SteeringRollChangeTime = 5;
		Player.Wait(1);
		Assert.True(oncoming.Model.transform.up.y > 0.9f);
	}

	[Fact]
	public void TheOpponentDrivesChangesLaneWhenBlockedAndIsBroughtBackUp()
	{
		ToGame("ONE ON ONE");
		Car opponent = Car.OpponentInstance;
		Assert.True(opponent.gameObject.activeInHierarchy);
		Player.Wait(1);
		Assert.True(opponent.transform.position.z > 10);

		float x = opponent.transform.position.x;
		// The offset is taken from the player, so this puts the blocker 12 ahead of the opponent:
		// player at z 30, opponent at 40, dz 22, car at 52.
		Traffic(x, opponent.transform.position.z - Me.transform.position.z + 12);
		Player.Wait(1);
		Assert.True(Mathf.Abs(opponent.transform.position.x - x) > 2);

		opponent.transform.position = new Vector3(opponent.transform.position.x, 0, Me.transform.position.z - 200);
		Player.Frame();
		Assert.True(opponent.transform.position.z > Me.transform.position.z - 45);

		Me.transform.position = new Vector3(opponent.transform.position.x, 0, Me.transform.position.z);
		Player.Wait(4);
		Assert.Equal(Me.MaxDurability, Me.Durability);
		Assert.True(Mathf.Abs(opponent.transform.position.x - Me.transform.position.x) > 2);
	}

	[Fact]
	public void AShotCostsAmmoWaitsOutTheCooldownAndDestroysTrafficAsAPlane()
	{
		ToGame();
		Car target = Traffic(Me.transform.position.x, 40);
		int ammo = Me.CurrentAmmo;

		Player.Hold("FIRE");
		// 0.3 s is 9 frames, in which one shot costs one ammo and ShootingDamage of durability.
		// The 0.4 s after it allow a second shot, which spends a second ammo and destroys the car.
		Player.Wait(0.3f);
		Assert.Equal(ammo - 1, Me.CurrentAmmo);
		Assert.Equal(target.MaxDurability - Me.ShootingDamage, target.Durability);
		Player.Wait(0.4f);
		Player.Release();
		Player.Frame();

		Assert.True(target == null);
		Assert.True(GameObject.Find("Explosion(Clone)") != null);
		Assert.Equal(1, GameManager.Instance.Planes);
		Assert.Equal(ammo - 2, Me.CurrentAmmo);
		Assert.True(Logged("plays Shot"));
		Player.Wait(3);
		Assert.True(GameObject.Find("Explosion(Clone)") == null);

		MobivateManager.Instance.Premium = true;
		Player.Hold("FIRE");
		Player.Wait(0.3f);
		Assert.Equal(ammo - 2, Me.CurrentAmmo);
	}

	[Fact]
	public void CrashesDamageByTierWithSparksUntilTheCarExplodesAndTheGameIsOver()
	{
		ToGame();
		Crash();
		Assert.Equal(Me.MaxDurability - Me.MediumDamage, Me.Durability);
		Assert.True(GameObject.Find("Sparks(Clone)") != null);
		Assert.True(Logged("plays Crash"));

		Me.Durability = 1;
		Crash();
		Assert.True(GameManager.Instance.GameOver);
		Assert.True(GameObject.Find("Explosion(Clone)") != null);
		Assert.False(Shows("GAME OVER"));
		Player.Wait(2.5f);
		Assert.True(Shows("GAME OVER"), Screen);
	}

	[Fact]
	public void GameOverShowsTheRunAndPaysItsCash()
	{
		ToGame();
		Player.Wait(3);
		int cash = StoreManager.Instance.Cash;
		Die();

		GameManager game = GameManager.Instance;
		int score = game.Score;
		Assert.True(score > 0);
		// Cash rises by the rounded product of score and ScoreFactor: a score of 1234 at 0.5 pays
		// 617. Distance is z in thousands to one decimal, so z 1530 shows 1.5 km.
		Assert.Equal(cash + Mathf.RoundToInt(score * game.ScoreFactor), StoreManager.Instance.Cash);
		Assert.True(Shows((Me.transform.position.z * 0.001f).ToString("#0.0") + " km"));
		Assert.True(Shows(score.ToString()));
		Assert.True(Shows("$" + Mathf.RoundToInt(score * game.ScoreFactor)));
		Assert.True(Shows("N/A"));
		Assert.True(Shows("LEADERBOARDS"));

		Click("STORE");
		Assert.True(Shows("CASH PACK $10,000"));
		Assert.False(Shows("WATCH VIDEO FOR $5,000"));
	}

	[Fact]
	public void RestartSpendsAUseAndIsDisabledWithNoneLeft()
	{
		ToGame();
		Die();
		Click("RESTART");
		Assert.False(GameManager.Instance.GameOver);
		Assert.Equal(Me.MaximumUses - 1, Me.CurrentUses);

		Me.CurrentUses = 0;
		Die();
		Click("RESTART");
		Assert.True(GameManager.Instance.GameOver);
	}

	[Fact]
	public void RestockBuysTheAmmoTheCashAllows()
	{
		ToGame();
		Me.CurrentAmmo = 2;
		Die();
		// Cash covers five rounds. The button prices a refill from 2 to MaxAmmo, but the restock
		// buys only the five the cash allows, giving 7 and leaving 0.
		StoreManager.Instance.Cash = 5 * Me.CostPerAmmo;
		Assert.True(Shows("$" + (Me.MaxAmmo - 2) * Me.CostPerAmmo));
		Click("RESTOCK");
		Assert.Equal(7, Me.CurrentAmmo);
		Assert.Equal(0, StoreManager.Instance.Cash);
	}

	[Fact]
	public void ContinueRevivesTheCarOnceAndClearsTheScore()
	{
		ToGame();
		Player.Wait(2);
		Die();
		Click("CONTINUE");
		Assert.False(GameManager.Instance.GameOver);
		Assert.Equal(Me.MaxDurability, Me.Durability);
		Assert.True(Shows("FIRE"));
		Assert.True(GameManager.Instance.Distance < 5);

		Die();
		Assert.False(Shows("CONTINUE"));
	}

	[Fact]
	public void MenuGoesToTheGarageWhereResumeStartsAnotherGame()
	{
		ToGame("TWO WAY", "NIGHT");
		Die();
		Click("MENU");
		Player.Frames(2);
		Assert.Equal(1, Player.Current);
		Assert.True(Shows("RESUME"), Screen);
		Click("RESUME");
		Player.Frames(2);
		Assert.Equal(2, Player.Current);
		Assert.Equal(GameType.TwoWay, GameInfo.Instance.GameType);
	}

	[Fact]
	public void EscapePausesAndThePauseButtonsDoWhatTheySay()
	{
		ToGame();
		// Escape is tapped for one frame; z staying the same over the next second shows the pause
		// holds the car.
		Player.Key(KeyCode.Escape);
		Player.Frames(2);
		float z = Me.transform.position.z;
		Player.Wait(1);
		Assert.True(GameManager.Instance.Paused);
		Assert.Equal(z, Me.transform.position.z);

		Player.Key(KeyCode.Escape);
		Player.Frames(2);
		Assert.True(Shows("FIRE"), Screen);
		Player.Wait(1);
		Assert.True(Me.transform.position.z > z + 5);

		Player.Key(KeyCode.Escape);
		Player.Frames(2);
		z = Me.transform.position.z;
		Click("RESUME");
		Player.Wait(1);
		Assert.True(Me.transform.position.z > z + 5);

		Player.Key(KeyCode.Escape);
		Player.Frames(2);
		Click("RESTART");
		Player.Frames(2);
		// RESTART from the pause reloads the level, with under a second since load, and puts the
		// time scale back to 1.
		Assert.True(Time.timeSinceLevelLoad < 1);
		Assert.Equal(1, Time.timeScale);

		Die();
		Player.Key(KeyCode.Escape);
		Player.Frames(2);
		Click("RESUME");
		Assert.True(Shows("GAME OVER"), Screen);

		Player.Key(KeyCode.Escape);
		Player.Frames(2);
		Click("MENU");
		Player.Frames(2);
		Assert.Equal(1, Player.Current);
	}

	[Fact]
	public void OnlyTheObjectsOfTheTimeAndTypeStayActive()
	{
		ToGame("ONE WAY", "NIGHT");
		Assert.Null(GameObject.Find("Sun"));
		Assert.NotNull(GameObject.Find("Street Lights"));
		Assert.True(Car.OpponentInstance == null);
		Assert.Equal(0.7f, Me.BrakeLights[0].GetComponent<Renderer>().material.color.a, 2);
	}
}
