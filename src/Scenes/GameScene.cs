/*
 * Builds the game scene: scoring values, a four-lane track with two traffic templates, the player
 * car taken from the saved garage selection, a one-on-one opponent, a camera, effects, day and
 * night objects, and the menu with its Ingame, Pause, Game Over and Store screens. Templates sit
 * under a deactivated Prefabs object and are only cloned. The ads and score objects come last.
 */
using System.Collections.Generic;
using UnityEngine;

public static partial class Scenes
{
	static void BuildGame()
	{
		// Scoring: 1000 distance is worth 100 points, each second above speed 200 or ahead of the
		// opponent is worth 10, an overtake 50 and a plane 100, and each point pays 0.5 cash.
		GameManager manager = Make("Game Manager").AddComponent<GameManager>();
		manager.DistanceFactor = 0.1f;
		manager.HighspeedFactor = 10;
		manager.OpponentFactor = 10;
		manager.OvertakesFactor = 50;
		manager.PlaneFactor = 100;
		manager.ScoreFactor = 0.5f;
		manager.HighspeedLimit = 200;
		manager.GameOverDelay = 2;
		manager.InterstitialStep = 3;

		Transform prefabs = Make("Prefabs").transform;
		// This object is deactivated so the traffic, explosion, flash and sparks templates under
		// it stay out of play while clones are made from them.
		prefabs.gameObject.SetActive(false);

		Track track = Make("Track").AddComponent<Track>();
		// Four lanes that are 4 wide put the lane centres at x = -6, -2, 2 and 6.
		track.LaneNumber = 4;
		track.LaneWidth = 4;
		track.MaximumTraffic = 6;
		// Traffic appears 120 ahead of the player and is removed 40 behind. At most 6 cars exist,
		// and a new car needs a gap of 25 within its lane.
		track.SpawnDistance = 120;
		track.DespawnDistance = 40;
		track.MinimumGap = 25;
		track.TrafficPrefabs = new GameObject[2];
		GameObject explosion = Make("Explosion", prefabs);
		explosion.AddComponent<ParticleSystem>();
		for (int i = 0; i < 2; i++)
		{
			// Index 0 makes a Sedan and index 1 a Van, both on layer 8, with speed ranges of 10 to
			// 12 and 11 to 13 and no engine smoke.
			Car traffic = Body(i == 0 ? "Sedan" : "Van", prefabs, Vector3.zero, CarControlType.Traffic, 8);
			traffic.MinimumSpeed = 10 + i;
			traffic.MaximumSpeed = 12 + i;
			traffic.AccelerationForce = 5000;
			traffic.EngineParticles = null;
			traffic.ExplosionPrefab = explosion;
			track.TrafficPrefabs[i] = traffic.gameObject;
		}

		// x = LaneWidth / 2 = 2 is the centre of lane 2. The car index is the saved garage
		// selection, so it must lie from 0 to 2.
		Car player = BuildCar(GameInfo.Instance.SelectedCarIndex, CarControlType.Player, null, new Vector3(track.LaneWidth / 2, 0, 0), 10);
		player.ShootingSound = Clip("Shot");
		player.ShootingFlashPrefab = Make("Flash", prefabs);
		player.ShootingFlashPrefab.AddComponent<ParticleSystem>();
		player.ExplosionPrefab = explosion;
		Transform model = player.transform.FindChild("Model");
		// Two muzzle points under Model at x ±0.6 and z 2.3, just past the body's front face at
		// 2.25.
		player.ShootingFlashPositions = new[] { Make("Gun", model).transform, Make("Gun", model).transform };
		player.ShootingFlashPositions[0].localPosition = new Vector3(-0.6f, 0.3f, 2.3f);
		player.ShootingFlashPositions[1].localPosition = new Vector3(0.6f, 0.3f, 2.3f);
		CarAudio audio = player.gameObject.AddComponent<CarAudio>();
		audio.Engine = Clip("Engine");
		audio.EngineOn = true;
		audio.EffectsVolume = 1;
		audio.EngineReactionTime = 5;
		audio.EngineVolume = 1;
		audio.EngineMinPitch = 0.5f;
		audio.EngineMaxPitch = 2;
		audio.EngineMinVolume = 0.3f;
		audio.EngineMaxVolume = 1;

		// The opponent is always car 1, placed in lane 1 at x = -2 on layer 9, and its
		// TypeDependent lists only OneOnOne.
		Car opponent = BuildCar(1, CarControlType.Opponent, null, new Vector3(-track.LaneWidth / 2, 0, 0), 9);
		opponent.gameObject.AddComponent<TypeDependent>().GameTypes = new List<GameType> { GameType.OneOnOne };

		GameCamera camera = Make("Main Camera").AddComponent<GameCamera>();
		camera.PositionOffset = new Vector3(0, 4, -9);
		camera.PositionSpeed = 5;
		camera.RotationSpeed = 5;

		EffectsManager effects = Make("Effects").AddComponent<EffectsManager>();
		effects.SparksPrefab = Make("Sparks", prefabs);
		effects.SparksPrefab.AddComponent<ParticleSystem>();
		effects.SparksLifetime = 1;

		Make("Sun").AddComponent<TimeDependent>().Time = TimeOfDay.Day;
		Make("Street Lights").AddComponent<TimeDependent>().Time = TimeOfDay.Night;

		GameObject menu = Make("Menu");
		menu.AddComponent<Menu>();
		menu.AddComponent<AndroidNativeBackButton>();
		Transform m = menu.transform;

		// Ingame is the menu's first child, so Menu.Start opens it. Its FIRE and steering controls
		// carry PlatformDependent with Android and iPhone.
		Transform ingame = Make("Ingame", m).transform;
		Shoot shoot = Add<Shoot>(ingame, "Shoot", Row(1060, 500, 200, 200), "FIRE");
		shoot.gameObject.AddComponent<PlatformDependent>().Platforms = new List<RuntimePlatform> { RuntimePlatform.Android, RuntimePlatform.IPhonePlayer };
		Steering steering = Add<Steering>(ingame, "Steering", default(Rect));
		steering.LeftPosition = Row(20, 500, 200, 200);
		steering.LeftText = "<";
		steering.RightPosition = Row(240, 500, 200, 200);
		steering.RightText = ">";
		steering.gameObject.AddComponent<PlatformDependent>().Platforms = new List<RuntimePlatform> { RuntimePlatform.Android, RuntimePlatform.IPhonePlayer };

		Transform pause = Make("Pause", m).transform;
		Text(pause, "PAUSED", Row(540, 100));
		Add<PauseReturnButton>(pause, "Resume", Row(540, 220), "RESUME");
		Add<PauseRestartButton>(pause, "Restart", Row(540, 300), "RESTART");
		Add<PauseMenuButton>(pause, "Menu", Row(540, 380), "MENU");

		Transform over = Make("Game Over", m).transform;
		GameOverBox box = Add<GameOverBox>(over, "Box", Row(40, 10, 1200, 20));
		box.Color = Color.white;
		Text(over, "GAME OVER", Row(540, 35, 200, 45));
		// Caption i sits at y = 90 + 45 i, and the value labels at x 470 and score labels at x 690
		// reuse those y values. For example, CARS DESTROYED (i = 5) lines up with Planes at 315.
		string[] captions = { "DISTANCE", "HIGH SPEED", "AHEAD OF OPPONENT", "OPPOSITE LANE", "OVERTAKES", "CARS DESTROYED", "PLAY TIME", "SCORE", "CASH EARNED", "BALANCE" };
		for (int i = 0; i < captions.Length; i++)
			Text(over, captions[i], Row(200, 90 + 45 * i, 250, 40));
		Add<GameOverDistanceLabel>(over, "Distance", Row(470, 90, 200, 40));
		Add<GameOverDistanceScoreLabel>(over, "Distance Score", Row(690, 90, 200, 40));
		Add<GameOverHighspeedLabel>(over, "Highspeed", Row(470, 135, 200, 40));
		Add<GameOverHighspeedScoreLabel>(over, "Highspeed Score", Row(690, 135, 200, 40));
		Add<GameOverOpponentLabel>(over, "Opponent", Row(470, 180, 200, 40));
		Add<GameOverOpponentScoreLabel>(over, "Opponent Score", Row(690, 180, 200, 40));
		Add<GameOverOppositeLabel>(over, "Opposite", Row(470, 225, 200, 40));
		Add<GameOverOppositeScoreLabel>(over, "Opposite Score", Row(690, 225, 200, 40));
		Add<GameOverOvertakeLabel>(over, "Overtakes", Row(470, 270, 200, 40));
		Add<GameOverOvertakeScoreLabel>(over, "Overtakes Score", Row(690, 270, 200, 40));
		Add<GameOverPlaneLabel>(over, "Planes", Row(470, 315, 200, 40));
		Add<GameOverPlaneScoreLabel>(over, "Planes Score", Row(690, 315, 200, 40));
		Add<GameOverPlayTimeLabel>(over, "Play Time", Row(470, 360, 200, 40));
		Add<GameOverScoreLabel>(over, "Score", Row(470, 405, 200, 40));
		Add<GameOverTotalScoreLabel>(over, "Total Score", Row(690, 405, 200, 40));
		Add<GameOverTotalCashLabel>(over, "Total Cash", Row(470, 450, 200, 40));
		Add<GameOverCashLabel>(over, "Cash", Row(470, 495, 200, 40));
		GameOverRestockButton restock = Add<GameOverRestockButton>(over, "Restock", default(Rect));
		restock.CostPosition = Row(950, 90, 100, 60);
		restock.ButtonPosition = Row(1060, 90, 180, 60);
		restock.ButtonText = "RESTOCK";
		Add<GameOverRestartButton>(over, "Restart", Row(40, 630, 180, 60), "RESTART");
		// The CONTINUE button and its WATCH AN AD caption share one object, and Menu draws both
		// because it collects every MenuControl under the screen.
		GameOverWatchAdButton watch = Add<GameOverWatchAdButton>(over, "Watch Ad", Row(240, 630, 180, 60), "CONTINUE");
		MenuText watchCaption = watch.gameObject.AddComponent<MenuText>();
		watchCaption.Position = Row(240, 580, 180, 40);
		watchCaption.Text = "WATCH AN AD";
		Add<GameOverMenuButton>(over, "Menu", Row(440, 630, 180, 60), "MENU");
		Add<GameOverLeaderboardsButton>(over, "Leaderboards", Row(640, 630, 180, 60), "LEADERBOARDS");
		Button(over, "STORE", Row(840, 630, 180, 60), "Store");

		// Passing true leaves out the store's last item, the video offer.
		BuildStore(m, true);
		BuildAds();
		Make("Score").AddComponent<ScoreManager>();
	}
}
