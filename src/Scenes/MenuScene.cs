/*
 * Builds the menu scene: a camera with MenuCamera, a garage with one turntable per car name, the
 * ads object, and the menu with its Premium, Main, Garage, race choice, Options, Store, offer,
 * leaderboard, Exit and Loading screens. Buttons made with Button open the screen they name; the
 * others act through their own classes.
 */
using UnityEngine;

public static partial class Scenes
{
	static void BuildMenu()
	{
		GameObject camera = Make("Main Camera");
		// x = 12 lines the camera up with the middle of the three turntables.
		camera.transform.position = new Vector3(12, 6, -22);
		MenuCamera menuCamera = camera.AddComponent<MenuCamera>();
		menuCamera.Speed = 1;
		menuCamera.GarageCarPositionOffset = new Vector3(0, 2, -7);
		menuCamera.GarageCarRotationOffset = new Vector3(5, 0, 0);

		GameObject garage = Make("Garage");
		Car[] cars = new Car[CarNames.Length];
		for (int i = 0; i < cars.Length; i++)
		{
			GameObject turntable = Make("Turntable", garage.transform);
			// The turntables stand 12 apart, at x = 0, 12 and 24 for three cars.
			turntable.transform.position = new Vector3(12 * i, 0, 0);
			turntable.AddComponent<RotateGameObject>().rot_speed_y = 20;
			// Car i is CarNames[i] on layer 0, so the garage index, Car.Index and the saved
			// selection that the game scene builds from all agree. The order of Cars has to follow
			// CarNames.
			cars[i] = BuildCar(i, CarControlType.Menu, turntable.transform, turntable.transform.position, 0);
		}
		garage.AddComponent<Garage>().Cars = cars;

		BuildAds();

		GameObject menu = Make("Menu");
		menu.AddComponent<Menu>();
		menu.AddComponent<ShowMenu>();
		menu.AddComponent<MenuLoading>();
		menu.AddComponent<AndroidNativeBackButton>();
		Transform m = menu.transform;

		// Premium is the first screen made, so Menu.Start opens it.
		Transform premium = Make("Premium", m).transform;
		// Row(340, 60, 600) spans x 340 to 940 and is centred like the 200-wide buttons at x 540.
		Text(premium, "GO PREMIUM: NO ADS, FREE AMMO", Row(340, 60, 600));
		PremiumBuyButton buy = Add<PremiumBuyButton>(premium, "Buy", Row(440, 560), "BUY");
		buy.AlertPosition = Row(240, 160, 800, 220);
		Add<PremiumToMenuButton>(premium, "Continue", Row(660, 560), "CONTINUE");

		Transform wait = Make("Premium Wait", m).transform;
		PremiumWait premiumWait = Add<PremiumWait>(wait, "Wait", default(Rect));
		premiumWait.CheckTime = 2;
		premiumWait.Retries = 3;
		Text(wait, "WAITING FOR THE PAYMENT...", Row(340, 320, 600));

		Transform main = Make("Main", m).transform;
		Add<MainPlayButton>(main, "PLAY", Row(540, 250), "PLAY");
		// These buttons reach their screens by name, so a renamed screen needs its target string
		// renamed too.
		Button(main, "OPTIONS", Row(540, 330), "Options");
		Button(main, "LEADERBOARDS", Row(540, 410), "Choose Leaderboard");

		Transform garageScreen = Make("Garage", m).transform;
		GarageChooseCarButtons choose = Add<GarageChooseCarButtons>(garageScreen, "Choose", default(Rect));
		choose.LeftButtonPosition = Row(40, 300, 100, 100);
		choose.LeftButtonText = "<";
		choose.RightButtonPosition = Row(1140, 300, 100, 100);
		choose.RightButtonText = ">";
		Add<GarageCostLabel>(garageScreen, "Cost", Row(540, 560)).Color = Color.white;
		Add<GarageCashLabel>(garageScreen, "Cash", Row(1000, 10, 250));
		Add<GarageBackButton>(garageScreen, "Back", Row(40, 640), "BACK");
		Add<GarageResumeButton>(garageScreen, "Resume", Row(260, 640), "RESUME");
		Add<GarageWatchAdButton>(garageScreen, "Watch Ad", Row(480, 640), "FREE CASH");
		Button(garageScreen, "STORE", Row(820, 640), "Store");
		Button(garageScreen, "RACE", Row(1040, 640), "Choose Type");

		Transform type = Make("Choose Type", m).transform;
		Add<ChooseTypeOneWay>(type, "One Way", Row(540, 200), "ONE WAY");
		Add<ChooseTypeTwoWay>(type, "Two Way", Row(540, 280), "TWO WAY");
		Add<ChooseTypeOneOnOne>(type, "One On One", Row(540, 360), "ONE ON ONE");
		Add<ChooseTypeBackButton>(type, "Back", Row(40, 640), "BACK");

		Transform time = Make("Choose Time", m).transform;
		Add<ChooseTimeDayButton>(time, "Day", Row(540, 240), "DAY");
		Add<ChooseTimeNightButton>(time, "Night", Row(540, 320), "NIGHT");
		Add<ChooseTimeBackButton>(time, "Back", Row(40, 640), "BACK");

		Transform options = Make("Options", m).transform;
		Add<OptionsSoundToggle>(options, "Sound", Row(540, 200), "SOUND");
		Add<OptionsMusicToggle>(options, "Music", Row(540, 280), "MUSIC");
		// This toggle gets default(Rect) because it uses its own Tilt and Touch rects, and the
		// TILT and TOUCH labels sit beside them.
		OptionsControlsToggle controls = Add<OptionsControlsToggle>(options, "Controls", default(Rect));
		controls.TiltPosition = Row(540, 360, 60, 60);
		controls.TouchPosition = Row(680, 360, 60, 60);
		Text(options, "TILT", Row(440, 360, 90));
		Text(options, "TOUCH", Row(750, 360, 100));
		Button(options, "BACK", Row(40, 640), "Main");

		// Passing false keeps all six store items, the video offer included.
		BuildStore(m, false);

		Transform pop = Make("OfferPop", m).transform;
		// The offer popup reuses StoreItem with isPop set, and its NO THANKS button is flagged
		// fromPop.
		StoreItem offer = Add<StoreItem>(pop, "Offer", default(Rect), "WATCH A VIDEO, GET $1,000");
		offer.IconPosition = Row(340, 250, 80, 80);
		offer.TextPosition = Row(430, 250, 420, 80);
		offer.isPop = true;
		Add<StoreBackButton>(pop, "Back", Row(540, 450), "NO THANKS").fromPop = true;

		Transform chooseBoard = Make("Choose Leaderboard", m).transform;
		Add<ChooseLeaderboardOneWayButton>(chooseBoard, "One Way", Row(540, 200), "ONE WAY");
		Add<ChooseLeaderboardTwoWayButton>(chooseBoard, "Two Way", Row(540, 280), "TWO WAY");
		Add<ChooseLeaderboardOneOnOneButton>(chooseBoard, "One On One", Row(540, 360), "ONE ON ONE");
		Add<ChooseLeaderboardBackButton>(chooseBoard, "Back", Row(40, 640), "BACK");

		Transform viewBoard = Make("View Leaderboard", m).transform;
		Add<ViewLeaderboardLoading>(viewBoard, "Loading", Row(540, 300));
		Add<ViewLeaderboardCount>(viewBoard, "Count", default(Rect));
		Add<ViewLeaderboardPlayers>(viewBoard, "Players", default(Rect));
		Add<ViewLeaderboardScores>(viewBoard, "Scores", default(Rect));
		Add<ViewLeaderboardBack>(viewBoard, "Back", Row(40, 640), "BACK");

		Text(Make("Exit", m).transform, "PRESS BACK AGAIN TO RETURN", Row(340, 320, 600));
		// MenuLoading.Load activates the screen named Loading, so that screen has to exist in this
		// scene.
		Text(Make("Loading", m).transform, "LOADING...", Row(540, 320));
	}
}
