/*
 * The scene builders compose objects from small helpers. Controls are created under a screen
 * object and get their Position and Text by reflection, cars are a common body plus per-index
 * values, and the ads object and the store screen are shared by several scenes.
 */
using System;
using UnityEngine;

// Builds each scene of the game with its real classes and inspector values, in build order.
public static partial class Scenes
{
	/// <summary>
	/// A scene's index is its place in this list: Splash 0, Menu 1, Game 2 and test_custom 3.
	/// Program loads index 0 when no scene is named.
	/// </summary>
	public static readonly (string name, Action build)[] All =
	{
		("Splash", BuildSplash),
		("Menu", BuildMenu),
		("Game", BuildGame),
		("test_custom", BuildTestCustom)
	};

	/// <summary>
	/// The index from 0 to 2 picks the car, and BuildCar's per-index tables assume exactly these
	/// three.
	/// </summary>
	static readonly string[] CarNames = { "Racer", "Muscle", "Special" };

	static GameObject Make(string name, Transform parent = null)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent;
		return g;
	}

	static AudioClip Clip(string name)
	{
		// Makes a one-second mono clip: 44100 samples at 44100 Hz, not streamed.
		return AudioClip.Create(name, 44100, 1, 44100, false);
	}

	static T Add<T>(Transform screen, string name, Rect position, string text = null) where T : MenuControl
	{
		T control = Make(name, screen).AddComponent<T>();
		// GetField finds public fields by name, inherited ones included. A type with no field
		// called Position or Text, such as Steering, is skipped by ?. and sets its own rects.
		typeof(T).GetField("Position")?.SetValue(control, position);
		// When no text is given, Text is set to null.
		typeof(T).GetField("Text")?.SetValue(control, text);
		return control;
	}

	static MenuButton Button(Transform screen, string text, Rect position, string target)
	{
		MenuButton button = Add<MenuButton>(screen, text, position, text);
		button.Target = target;
		return button;
	}

	static void Text(Transform screen, string text, Rect position)
	{
		Add<MenuText>(screen, text, position, text);
	}

	/// <summary>
	/// Width and height default to 200 and 60, so Row(540, 250) spans x 540 to 740 and is centred
	/// on the 1280-wide layout.
	/// </summary>
	static Rect Row(float x, float y, float width = 200, float height = 60)
	{
		return new Rect(x, y, width, height);
	}

	static void SetLayer(Transform t, int layer)
	{
		t.gameObject.layer = layer;
		foreach (Transform child in t)
			SetLayer(child, layer);
	}

	static GameObject Part(string name, Transform parent, Vector3 localPosition, Vector3 size)
	{
		GameObject part = Make(name, parent);
		part.transform.localPosition = localPosition;
		// The part gets a MeshRenderer whose local bounds have the given size, centred on the
		// part.
		part.AddComponent<MeshRenderer>().localBounds = new Bounds(Vector3.zero, size);
		return part;
	}

	// A car's body: rigidbody, "Model" with its collider, tires and lights, and the values every car shares.
	static Car Body(string name, Transform parent, Vector3 position, CarControlType control, int layer)
	{
		GameObject root = Make(name, parent);
		root.transform.position = position;
		root.AddComponent<Rigidbody>();
		// The body and its collider are 2 wide, 1.5 high and 4.5 long, so the rear face is at z
		// -2.25, where the lights go.
		Transform model = Part("Model", root.transform, Vector3.zero, new Vector3(2, 1.5f, 4.5f)).transform;
		model.gameObject.AddComponent<BoxCollider>().size = new Vector3(2, 1.5f, 4.5f);

		Car car = root.AddComponent<Car>();
		car.Name = name;
		car.Control = control;
		car.Tires = new GameObject[4];
		for (int i = 0; i < 4; i++)
			car.Tires[i] = Part("Tire", model, new Vector3(i % 2 == 0 ? -0.9f : 0.9f, -0.4f, i < 2 ? 1.4f : -1.4f), new Vector3(0.3f, 0.7f, 0.7f));
		car.BrakeLights = new[] { Part("Brake Light", model, new Vector3(-0.7f, 0, -2.25f), Vector3.one * 0.2f), Part("Brake Light", model, new Vector3(0.7f, 0, -2.25f), Vector3.one * 0.2f) };
		car.LeftTurnLight = Part("Left Turn Light", model, new Vector3(-0.9f, 0, -2.25f), Vector3.one * 0.1f);
		car.RightTurnLight = Part("Right Turn Light", model, new Vector3(0.9f, 0, -2.25f), Vector3.one * 0.1f);
		car.TurnLightFrequency = 6;
		car.ShootingFlashPositions = new Transform[0];
		car.Mass = 1000;
		car.Drag = 0.05f;
		car.AngularDrag = 0.05f;
		car.SteeringDrag = 0.1f;
		car.NoDamageSpeed = 2;
		car.MinorDamage = 10;
		car.MinorDamageSpeed = 5;
		car.SmallDamage = 20;
		car.SmallDamageSpeed = 10;
		car.MediumDamage = 40;
		car.MediumDamageSpeed = 20;
		car.BigDamage = 70;
		car.BigDamageSpeed = 30;
		car.MaxDurability = 100;
		car.MinimumBreakingSpeed = 1;
		car.BreakingForce = 20000;
		car.MaximumSteeringSpeed = 10;
		// The layer is set last so that the model, tires and lights made above all share it.
		SetLayer(root.transform, layer);
		return car;
	}

	/// <summary>A car of the garage by its index, with the same values in the garage and on the road.</summary>
	static Car BuildCar(int index, CarControlType control, Transform parent, Vector3 position, int layer)
	{
		Car car = Body(CarNames[index], parent, position, control, layer);
		car.Index = index;
		// The costs per index are 0, 5000 and 0, and car 2 is the premium car with unlimited uses.
		car.Cost = new[] { 0, 5000, 0 }[index];
		car.Premium = index == 2;
		car.InfiniteUses = index == 2;
		car.MaximumUses = 3;
		car.RepairTime = 600;
		car.MinimumSpeed = 5;
		// Cars 0, 1 and 2 get top speed 30, 34 and 38, acceleration 12000, 14000 and 16000, and
		// steering 0.5, 0.6 and 0.7.
		car.MaximumSpeed = 30 + 4 * index;
		car.MaximumSpeedPerUpgrade = 2;
		car.AccelerationForce = 12000 + 2000 * index;
		car.AccelerationForcePerUpgrade = 1000;
		car.AccelerationPitchChange = -2;
		car.AccelerationPitchChangeTime = 2;
		car.BreakingPitchChange = 3;
		car.BreakingPitchChangeTime = 5;
		car.SteeringForce = 0.5f + 0.1f * index;
		car.SteeringForcePerUpgrade = 0.05f;
		car.SteeringYawChange = 10;
		car.SteeringYawChangeTime = 5;
		car.SteeringRollChange = 5;
		car.SteeringRollChangeTime = 5;
		car.ShootingDamage = 50;
		car.StartingAmmo = 10;
		car.AmmoPerUpgrade = 5;
		car.ShootingCooldown = 0.5f;
		car.CostPerAmmo = 100;
		car.ShootingRadius = 1;
		car.SpeedGraph = 3 + index;
		car.AccelerationGraph = 3 + index;
		car.HandlingGraph = 3 + index;
		car.AmmoGraph = 3;
		car.EngineParticles = Make("Engine Smoke", car.transform);
		car.EngineParticles.AddComponent<ParticleSystem>().emissionRate = 20;
		Make("Shadow", car.transform).AddComponent<CarShadow>();
		return car;
	}

	static void BuildAds()
	{
		GameObject ads = Make("Ads");
		ads.AddComponent<AdManager>();
		ads.AddComponent<fAnalyticsManager>();
		// The five SKUs follow the order of the first five store item names.
		ads.AddComponent<BillingHandler>().skus = new[] { "cash_small", "cash_medium", "cash_large", "premium", "trial" };
	}

	static void BuildStore(Transform menu, bool isGameOver)
	{
		Transform store = Make("Store", menu).transform;
		string[] items = { "CASH PACK $10,000", "CASH PACK $50,000", "CASH PACK $150,000", "PREMIUM", "FREE TRIAL", "WATCH VIDEO FOR $5,000" };
		// In the game a rewarded video is Game Over's CONTINUE, so its store sells no video.
		for (int i = 0; i < items.Length - (isGameOver ? 1 : 0); i++)
		{
			// Item i's row sits at y = 80 + 92 i, so the sixth item (i = 5) is at 540. The flags
			// mark index 3 as premium, 4 as trial and 5 as video.
			StoreItem item = Add<StoreItem>(store, items[i], default(Rect), items[i]);
			item.IconPosition = Row(200, 80 + 92 * i, 80, 80);
			item.TextPosition = Row(290, 80 + 92 * i, 500, 80);
			item.ButtonPosition = Row(800, 80 + 92 * i, 80, 80);
			item.ItemIndex = i;
			item.isPremium = i == 3;
			item.isTrial = i == 4;
			item.isWatchVideo = i == 5;
		}
		Add<StoreLoadingLabel>(store, "Message", Row(390, 10, 500));
		Add<GarageCashLabel>(store, "Cash", Row(1000, 10, 250));
		// BACK is told whether it belongs to the game over store.
		Add<StoreBackButton>(store, "Back", Row(40, 640), "BACK").isGameOver = isGameOver;
	}
}
