/*
 * Runs one car: Start copies the inspector tuning into the Rigidbody, attaches a controller
 * component chosen by Control, and loads saved upgrade levels, ammo, uses and repair time from
 * PlayerPrefs. FixedUpdate clamps the Accelerator, Brakes and Steering inputs and turns them into
 * forces, speed limits, a forward-gap check, tire spin and light alpha. Update only tilts the
 * child Model for visual yaw, roll and pitch, and sets engine smoke. Collisions and Shoot both
 * lead into Damage, which at zero durability ends the game for the player car or destroys any
 * other car. Per-frame work is skipped below scene build index 2 or once the game is over.
 */
using UnityEngine;

using System.Collections;

using System.Collections.Generic;

using System.Linq;

using System;

using System.Text;

using System.Globalization;

public class Car : MonoBehaviour {

	[Header("Basic Info")]

	public int Index;

	public string Name;

	[Header("Hierarchy")]

	public GameObject ExplosionPrefab;

	[Header("Physics Properties")]

	public GameObject[] Tires;

	/// <summary>
	/// Taken from the first tire's renderer bounds in Start and used by FixedUpdate to convert
	/// forward travel into degrees of wheel spin.
	/// </summary>
	private float TireRadius;

	public GameObject[] BrakeLights;

	public GameObject LeftTurnLight;

	public GameObject RightTurnLight;

	public float TurnLightFrequency;

	public GameObject EngineParticles;

	/// <summary>
	/// Recorded from the particle system in Start only when the scene build index is exactly 2; in
	/// any other scene it stays 0, so Update emits nothing.
	/// </summary>
	private float EngineParticlesMaxEmissionRate;

	public bool Immovable = false;

	public float Mass;

	public float Drag;

	public float SteeringDrag;

	public float SteeringDragPerUpgrade;

	public float AngularDrag;

	/// <summary>
	/// OnCollisionEnter checks these tiers in ascending order: an impact above NoDamageSpeed takes
	/// the first tier whose speed it is below, and anything at or over BigDamageSpeed removes all
	/// remaining Durability.
	/// </summary>
	[Header("Damage properties")]

	public int NoDamageSpeed;

	public int MinorDamage;

	public float MinorDamageSpeed;

	public int SmallDamage;

	public float SmallDamageSpeed;

	public int MediumDamage;

	public float MediumDamageSpeed;

	public int BigDamage;

	public int BigDamageSpeed;

	[Header("Uses")]

	public bool Premium;

	public bool InfiniteUses;

	public int MaximumUses;

	/// <summary>
	/// Backing field for CurrentUses; every write through the property also goes to PlayerPrefs.
	/// </summary>
	[SerializeField]

	private int currentUses;

	public float RepairTime;

	/// <summary>
	/// Parsed in Start from a saved invariant-culture string, falling back to the current UTC time
	/// when nothing is saved.
	/// </summary>
	public DateTime LastRepairStart;

	[Header("Driving Properties")]

	public float MaxDurability;

	public float Durability;

	/// <summary>
	/// Set in Start for every car whose Control is not Player.
	/// </summary>
	[HideInInspector]

	public bool Immortal = false;

	[HideInInspector]

	public bool IsPlayer = false;

	[HideInInspector]

	public bool IsOpponent = false;

	/// <summary>
	/// When true the car travels toward negative z: Direction becomes -1, AngleOffset becomes 180,
	/// and Start turns the Model around.
	/// </summary>
	[HideInInspector]

	public bool ReverseDirection = false;

	[Tooltip("Lower speed limit.")]

	public float MinimumSpeed;

	[Tooltip("Hard speed limit.")]

	public float MaximumSpeed;

	[Tooltip("How much does the speed change with each upgrade.")]

	public float MaximumSpeedPerUpgrade;

	[Tooltip("Minimum speed to apply breaks.")]

	public float MinimumBreakingSpeed;

	[Tooltip("The amount of force the accelerator applies.")]

	public float AccelerationForce;

	[Tooltip("How much does the acceleration change with each upgrade.")]

	public float AccelerationForcePerUpgrade;

	[Tooltip("How much does pitch change when accelerating.")]

	public float AccelerationPitchChange;

	[Tooltip("How fast does pitch change when accelerating.")]

	public float AccelerationPitchChangeTime;

	[Tooltip("The amount of force the breaks apply.")]

	public float BreakingForce;

	[Tooltip("How much does pitch change when breaking.")]

	public float BreakingPitchChange;

	[Tooltip("How fast does pitch change when breaking.")]

	public float BreakingPitchChangeTime;

	[Tooltip("The amount of force steering applies")]

	public float SteeringForce;

	[Tooltip("How much does the steering force change per upgrade.")]

	public float SteeringForcePerUpgrade;

	[Tooltip("At how much speed does the car accelerate the fastest.")]

	public float MaximumSteeringSpeed;

	[Tooltip("How much does yaw change when steering.")]

	public float SteeringYawChange;

	[Tooltip("How fast does yaw change when steering.")]

	public float SteeringYawChangeTime;

	[Tooltip("How much does roll change when steering.")]

	public float SteeringRollChange;

	[Tooltip("How fast does roll change when steering.")]

	public float SteeringRollChangeTime;

	[Tooltip("How much does the car wobble.")]

	public float CarWobbleStrenght;

	/// <summary>
	/// Update advances this by a random step of one to five frame times, so the sine wobble in
	/// FixedUpdate drifts irregularly instead of at a fixed rate.
	/// </summary>
	private float carWobbleTime = 0f;

	[Header("Shooting")]

	public float ShootingDamage;

	public int StartingAmmo;

	public int AmmoPerUpgrade;

	public float ShootingCooldown;

	/// <summary>
	/// Time.time of the last accepted shot; it starts at 0, so Shoot refuses every shot during the
	/// first ShootingCooldown seconds of play.
	/// </summary>
	private float lastShootingTime;

	public int CostPerAmmo;

	public float ShootingRadius;

	[HideInInspector]

	public int CurrentAmmo;

	public AudioClip ShootingSound;

	public GameObject ShootingFlashPrefab;

	public Transform[] ShootingFlashPositions;

	public CarControlType Control;

	[Header("Shop Info")]

	public bool Locked;

	public int Cost;

	[Tooltip("Speed graph in garage.")]

	public int SpeedGraph = 1;

	[HideInInspector]

	public int SpeedLevel;

	[Tooltip("Acceleration graph in garage.")]

	public int AccelerationGraph = 1;

	[HideInInspector]

	public int AccelerationLevel;

	[Tooltip("Handling graph in garage.")]

	public int HandlingGraph = 1;

	[HideInInspector]

	public int HandlingLevel;

	[Tooltip("Brakes graph in garage.")]

	public int AmmoGraph = 1;

	[HideInInspector]

	public int AmmoLevel;

	/// <summary>
	/// Each hit car is added once and removed by RemoveCollidedCar five seconds later.
	/// </summary>
	[HideInInspector]

	public List<Car> CollidedCars = new List<Car>();

	/// <summary>
	/// FixedUpdate clamps all three inputs again every step, so values set outside these ranges
	/// from code are pulled back in.
	/// </summary>
	[Header("Control Interface")]

	[Range(0f, 1f)]

	public float Accelerator;

	[Range(0f, 1f)]

	public float Brakes;

	[Range(-1f, 1f)]

	public float Steering;

	/// <summary>
	/// Start sets these for the Player and Opponent controls; if several cars share a control, the
	/// last one to start wins.
	/// </summary>
	public static Car PlayerInstance;

	public static Car OpponentInstance = null;

	[HideInInspector]

	public GameObject Model = null;

	[HideInInspector]

	public BoxCollider Collider = null;

	[HideInInspector]

	public CarAudio Audio = null;

	

	/// <summary>
	/// Every set, including the load in Start, writes straight to PlayerPrefs without calling Save.
	/// </summary>
	public int CurrentUses {

		get {

			return currentUses;

		}

		set {

			currentUses = value;

			PlayerPrefs.SetInt(PlayerPrefsKeys.CarCurrentUses(this), currentUses);

		}

	}

	/// <summary>
	/// For example, StartingAmmo 10, AmmoPerUpgrade 5 and AmmoLevel 2 give 20.
	/// </summary>
	[HideInInspector]

	public int MaxAmmo {

		get {

			return StartingAmmo + AmmoLevel * AmmoPerUpgrade;

		}

	}

	

	public float Direction {

		get {

			return ReverseDirection ? -1 : 1;

		}

	}

	

	/// <summary>
	/// Signed z velocity scaled by Global.SpeedFactor; positive always means toward +z, whatever
	/// ReverseDirection is.
	/// </summary>
	public float Speed {

		get {

			return GetComponent<Rigidbody>().velocity.z * Global.SpeedFactor;

		}

	}

	

	/// <summary>
	/// Unscaled z velocity measured along the travel direction, so it can be negative; velocity.z
	/// of -8 on a reversed car gives 8.
	/// </summary>
	public float AbsoluteSpeed {

		get {

			return GetComponent<Rigidbody>().velocity.z * Direction;

		}

	}

	

	public float AngleOffset {

		get {

			return ReverseDirection ? 180 : 0;

		}

	}

	private int sceneIndex;

	

	void Awake ()  {}

	// Use this for initialization

	void Start ()  {

		// Scenes below build index 2 return early from the per-frame methods and hide the engine
		// particles.
		sceneIndex = UnityEngine.SceneManagement.SceneManager.GetActiveScene().buildIndex;

		// Needs a direct child named Model that carries the BoxCollider; without it this line
		// fails with a null reference.
		this.Model = transform.FindChild("Model").gameObject;

		Collider = Model.GetComponent<BoxCollider>();

		Audio = GetComponent<CarAudio>();

		GetComponent<Rigidbody>().mass = Mass;

		GetComponent<Rigidbody>().drag = Drag;

		GetComponent<Rigidbody>().angularDrag = AngularDrag;

		// Menu cars get no controller component, so their inputs stay at whatever the inspector
		// set.
		if (Control == CarControlType.Player) {

			gameObject.AddComponent<PlayerCar>();

			PlayerInstance = this;

		} else if (Control == CarControlType.Traffic) {

			gameObject.AddComponent<TrafficCar>();

		} else if (Control == CarControlType.Menu) {} else if (Control == CarControlType.Opponent) {

			gameObject.AddComponent<OpponentCar>();

			OpponentInstance = this;

		}

		// A car with Index 0 is never locked; any other car is locked unless a saved value of 0 or
		// less exists.
		Locked = PlayerPrefs.GetInt(PlayerPrefsKeys.CarLocked(this), 1) > 0 && Index > 0;

		SpeedLevel = PlayerPrefs.GetInt(PlayerPrefsKeys.CarSpeedLevel(this), 0);

		AccelerationLevel = PlayerPrefs.GetInt(PlayerPrefsKeys.CarAccelerationLevel(this), 0);

		HandlingLevel = PlayerPrefs.GetInt(PlayerPrefsKeys.CarHandlingLevel(this), 0);

		AmmoLevel = PlayerPrefs.GetInt(PlayerPrefsKeys.CarAmmoLevel(this), 0);

		// MaxAmmo depends on AmmoLevel, so AmmoLevel must be loaded first; ammo and uses default
		// to their maxima when nothing is saved.
		CurrentAmmo = PlayerPrefs.GetInt(PlayerPrefsKeys.CarAmmo(this), MaxAmmo);

		CurrentUses = PlayerPrefs.GetInt(PlayerPrefsKeys.CarCurrentUses(this), MaximumUses);

		LastRepairStart = DateTime.Parse(PlayerPrefs.GetString(PlayerPrefsKeys.CarLastRepairTime(this), DateTime.UtcNow.ToString(CultureInfo.InvariantCulture)), CultureInfo.InvariantCulture);

		if (Tires.Length > 0) {

			// The vertical half-extent of the first tire's world bounds serves as the radius for
			// every tire.
			TireRadius = Tires[0].GetComponent<Renderer>().bounds.extents.y;

		} else {

			TireRadius = 0;

		}

		Durability = MaxDurability;

		if (Control != CarControlType.Player) {

			Immortal = true;

		}

		if (Control == CarControlType.Player) {

			IsPlayer = true;

		}

		if (Control == CarControlType.Opponent) {

			IsOpponent = true;

		}

		// Turns the model to yaw 180 so it faces the reversed travel direction; Update then eases
		// yaw around AngleOffset.
		if (ReverseDirection) {

			Model.transform.localEulerAngles = new Vector3(Model.transform.localEulerAngles.x, 180, Model.transform.localEulerAngles.z);

		}

		if (EngineParticles != null && sceneIndex == 2) {

			EngineParticlesMaxEmissionRate = EngineParticles.GetComponent<ParticleSystem>().emissionRate;

		}

		if (EngineParticles != null && sceneIndex < 2) {

			EngineParticles.SetActive(false);

		}

	}

	

	void Update ()  {

		if (sceneIndex < 2) {

			return;

		}

		if (GameManager.Instance && GameManager.Instance.GameOver) {

			return;

		}

		if (EngineParticles != null) {

			// Smoke grows with damage: full Durability gives 0 and half gives half the recorded
			// maximum. It runs before the Immovable check, so parked cars still smoke.
			EngineParticles.GetComponent<ParticleSystem>().emissionRate = (1 - Durability / MaxDurability) * EngineParticlesMaxEmissionRate;

		}

		if (Immovable) {

			return;

		}

		// Visual yaw scales with speed up to MaximumSteeringSpeed. For example, Steering 1,
		// SteeringYawChange 20 and half that speed moving forward target 10 degrees, and LerpAngle
		// eases toward it by SteeringYawChangeTime times the frame time.
		float yaw = AngleOffset + (Steering * SteeringYawChange) * Mathf.Clamp01(AbsoluteSpeed / MaximumSteeringSpeed) * Direction;

		float yaw_ = Mathf.LerpAngle(Model.transform.localEulerAngles.y, yaw, SteeringYawChangeTime * Time.deltaTime);

		Model.transform.localEulerAngles = new Vector3(Model.transform.localEulerAngles.x, yaw_, Model.transform.localEulerAngles.z);

		float roll = (Steering * SteeringRollChange) * Mathf.Clamp01(AbsoluteSpeed / MaximumSteeringSpeed) * Direction;

		

		float roll_ = Mathf.LerpAngle(Model.transform.localEulerAngles.z, roll, SteeringRollChangeTime * Time.deltaTime);

		

		Model.transform.localEulerAngles = new Vector3(Model.transform.localEulerAngles.x, Model.transform.localEulerAngles.y, roll_);

		// Braking above MinimumBreakingSpeed takes priority over accelerating; with neither, pitch
		// returns to 0 at the acceleration rate.
		if (Brakes > 0.5f && AbsoluteSpeed > MinimumBreakingSpeed) {

			float pitch_ = Mathf.LerpAngle(Model.transform.localEulerAngles.x, BreakingPitchChange, BreakingPitchChangeTime * Time.deltaTime);

			Model.transform.localEulerAngles = new Vector3(pitch_, Model.transform.localEulerAngles.y, Model.transform.localEulerAngles.z);

		} else if (Accelerator > 0.5f) {

			float pitch_ = Mathf.LerpAngle(Model.transform.localEulerAngles.x, AccelerationPitchChange, AccelerationPitchChangeTime * Time.deltaTime);

			Model.transform.localEulerAngles = new Vector3(pitch_, Model.transform.localEulerAngles.y, Model.transform.localEulerAngles.z);

		} else {

			float pitch_ = Mathf.LerpAngle(Model.transform.localEulerAngles.x, 0, AccelerationPitchChangeTime * Time.deltaTime);

			Model.transform.localEulerAngles = new Vector3(pitch_, Model.transform.localEulerAngles.y, Model.transform.localEulerAngles.z);

		}

		carWobbleTime += UnityEngine.Random.Range(Time.deltaTime, 5 * Time.deltaTime);

	}

	

	void FixedUpdate ()  {

		if (sceneIndex < 2) {

			return;

		}

		if (GameManager.Instance && GameManager.Instance.GameOver) {

			return;

		}

		Accelerator = Mathf.Clamp01(Accelerator);

		Brakes = Mathf.Clamp01(Brakes);

		Steering = Mathf.Clamp(Steering, -1, 1);

		// A slow sideways sway with amplitude CarWobbleStrenght, phased by carWobbleTime.
		float carWobble = Mathf.Sin(carWobbleTime * .2f) * CarWobbleStrenght;

		//Steering

		float steeringForce = SteeringForce + HandlingLevel * SteeringForcePerUpgrade;

		// Steering is a direct velocity change each physics step, scaled by speed up to
		// MaximumSteeringSpeed, so a stopped car gets no sideways push; Direction mirrors it for
		// reversed cars.
		Vector3 steering = Vector3.right * steeringForce * Steering * Mathf.Clamp01(AbsoluteSpeed / MaximumSteeringSpeed) * Direction;

		steering += Vector3.right * carWobble * Mathf.Clamp01(AbsoluteSpeed / MaximumSteeringSpeed) * Direction;

		GetComponent<Rigidbody>().AddForce(steering, ForceMode.VelocityChange);

		//SteeringDrag

		float steeringDrag = SteeringDrag + HandlingLevel * SteeringDragPerUpgrade;

		// Removes steeringDrag as a fraction of the sideways velocity each step; drag 0.1 at an x
		// velocity of 5 subtracts 0.5.
		Vector3 steeringDrag_ = Vector3.right * -GetComponent<Rigidbody>().velocity.x * steeringDrag;

		GetComponent<Rigidbody>().AddForce(steeringDrag_, ForceMode.VelocityChange);

		//"Engine"

		float accelerationForce = AccelerationForce + AccelerationLevel * AccelerationForcePerUpgrade;

		// Engine thrust is a continuous force along Direction, so its effect on speed depends on
		// the Rigidbody mass.
		Vector3 accelerator = new Vector3(0, 0, accelerationForce * Accelerator * Direction);

		GetComponent<Rigidbody>().AddForce(accelerator, ForceMode.Force);

		//Breaks

		if (Mathf.Abs(Speed) > MinimumBreakingSpeed) {

			// The brake force opposes the sign of the z velocity, so it slows the car in either
			// direction; it is skipped while the scaled Speed is at or below MinimumBreakingSpeed.
			float breakingForce = BreakingForce;

			float breakingSign = Mathf.Sign(GetComponent<Rigidbody>().velocity.z);

			Vector3 breaks = new Vector3(0, 0, -breakingForce * Brakes * breakingSign);

			GetComponent<Rigidbody>().AddForce(breaks, ForceMode.Force);

		}

		//Maximum speed

		float maximumSpeed = MaximumSpeed + SpeedLevel * MaximumSpeedPerUpgrade;

		// Limits are applied by overwriting velocity, which also zeroes y. MaximumSpeed 30 with
		// SpeedLevel 2 at 5 per upgrade caps speed at 40.
		if (AbsoluteSpeed > maximumSpeed) {

			GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, 0, maximumSpeed * Direction);

		}

		//Minimum speed

		if (AbsoluteSpeed < MinimumSpeed) {

			// Cars slower than MinimumSpeed, including ones moving backwards, are snapped up to it
			// along Direction.
			GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, 0, MinimumSpeed * Direction);

		}

		if (Immovable) {

			// This comes after all forces and limits, so immovable cars end each step at rest.
			GetComponent<Rigidbody>().velocity = Vector3.zero;

			GetComponent<Rigidbody>().angularVelocity = Vector3.zero;

		}

		//Won't collide from behind

		if (IsPlayer || IsOpponent) {

			// The look-ahead is 1.5 physics steps of z travel; only cars moving toward +z run the
			// check.
			float distance = GetComponent<Rigidbody>().velocity.z * Time.fixedDeltaTime * 1.5f;

			if (distance > 0) {

				// The rays start at the model collider's front corners, inset to 90% of its
				// half-width, and look along +z for layer 8 within that distance.
				Vector3 left = transform.position - Model.transform.right * Model.GetComponent<Collider>().bounds.extents.x * .9f + Model.transform.forward * Model.GetComponent<Collider>().bounds.extents.z;

				RaycastHit hitLeft;

				bool raycastLeft = Physics.Raycast(new Ray(left, Vector3.forward), out hitLeft, distance, 1 << 8);

				Vector3 right = transform.position + Model.transform.right * Model.GetComponent<Collider>().bounds.extents.x * .9f + Model.transform.forward * Model.GetComponent<Collider>().bounds.extents.z;

				RaycastHit hitRight;

				bool raycastRight = Physics.Raycast(new Ray(right, Vector3.forward), out hitRight, distance, 1 << 8);

				if (raycastLeft || raycastRight) {

					// On a hit, forward speed drops to a third and the car moves forward by the
					// hit distance plus twice the default contact offset; the left ray's distance
					// wins when both rays hit.
					float distanceCollider = raycastLeft ? hitLeft.distance : hitRight.distance;

					GetComponent<Rigidbody>().velocity = new Vector3(GetComponent<Rigidbody>().velocity.x, 0, GetComponent<Rigidbody>().velocity.z / 3);

					transform.position += Vector3.forward * distanceCollider + Vector3.forward * Physics.defaultContactOffset * 2;

				}

			}

		}

		//Wheels rotation

		for (int i = 0; i < Tires.Length; i++) {

			bool reverse = Vector3.Dot(Tires[i].transform.right, transform.right) < 0;

			// Spin in degrees is distance over circumference times 360; Speed 10, a 0.02 s step
			// and radius 0.3 turn about 38 degrees. Tires whose right axis opposes the car's spin
			// the other way.
			Tires[i].transform.Rotate(Vector3.right, Speed * Time.deltaTime / (2f * TireRadius * Mathf.PI) * 360 * (reverse ? -1 : 1));

		}

		//Brake lights

		for (int i = 0; i < BrakeLights.Length; i++) {

			// Brake light alpha follows Brakes; at night it keeps a 0.7 base, reaching 1 at full
			// braking.
			Color color = BrakeLights[i].GetComponent<Renderer>().material.color;

			color.a = Brakes;

			if (GameInfo.Instance.TimeOfDay == TimeOfDay.Night) {

				color.a = .7f + Brakes * .3f;

			}

			BrakeLights[i].GetComponent<Renderer>().material.color = color;

		}

		// Only the light on the steering side blinks, pulsing as the absolute sine of time times
		// TurnLightFrequency; with no steering and both lights present, both fade to alpha 0 using
		// the right light's color.
		if (Steering > 0 && RightTurnLight) {

			Color c = RightTurnLight.GetComponent<Renderer>().material.color;

			c.a = Mathf.Abs(Mathf.Sin(Time.time * TurnLightFrequency));

			RightTurnLight.GetComponent<Renderer>().material.color = c;

		} else if (Steering < 0 && LeftTurnLight) {

			Color c = LeftTurnLight.GetComponent<Renderer>().material.color;

			c.a = Mathf.Abs(Mathf.Sin(Time.time * TurnLightFrequency));

			LeftTurnLight.GetComponent<Renderer>().material.color = c;

		} else if (RightTurnLight && LeftTurnLight) {

			Color c = RightTurnLight.GetComponent<Renderer>().material.color;

			c.a = 0;

			RightTurnLight.GetComponent<Renderer>().material.color = c;

			LeftTurnLight.GetComponent<Renderer>().material.color = c;

		}

	}

	

	void LateUpdate ()  {

		if (sceneIndex < 2) {

			return;

		}

		if (GameManager.Instance && GameManager.Instance.GameOver) {

			return;

		}

		// If a traffic car's bounds overlap the opponent's and their x gap is under 95% of its
		// half-width, each frame nudges the traffic car forward and the opponent back by 2% of a
		// quarter of their lengths, so they separate gradually.
		Car opponent = OpponentInstance;

		if (opponent && Control == CarControlType.Traffic) {

			if (Model.GetComponent<Collider>().bounds.Intersects(opponent.Model.GetComponent<Collider>().bounds)) {

				if (Mathf.Abs(opponent.transform.position.x - transform.position.x) < Model.GetComponent<Collider>().bounds.extents.x * .95f) {

					transform.position = Vector3.Lerp(transform.position, transform.position + Vector3.forward * Model.GetComponent<Collider>().bounds.extents.z / 2, .02f);

					opponent.transform.position = Vector3.Lerp(opponent.transform.position, opponent.transform.position - Vector3.forward * opponent.Model.GetComponent<Collider>().bounds.extents.z / 2, .02f);

				}

			}

		}

	}

	

	void OnCollisionEnter(Collision collision) {

		if (GameManager.Instance && GameManager.Instance.GameOver) {

			return;

		}

		//Check i t belongs to anyone

		if (collision.gameObject.layer == 8 || collision.gameObject.layer == 9 || collision.gameObject.layer == 10) {

			// Only objects on layers 8, 9 and 10 count; a Car found on a parent is recorded once
			// until its five-second removal.
			Car car = collision.transform.GetComponentInParent<Car>();

			if (car != null && !CollidedCars.Contains(car)) {

				CollidedCars.Add(car);

				StartCoroutine(RemoveCollidedCar(car));

			}

			if (Audio != null) {

				Audio.PlayCrash();

			}

			EffectsManager.Instance.SpawnSparks(collision.contacts[0].point);

			// Against an object without a rigidbody, impact speed is the car's horizontal speed
			// times how head-on it met the contact normal; otherwise it is the horizontal relative
			// speed projected the same way. 20 at 60 degrees to the normal gives 10.
			float velocity = 0;

			if (collision.rigidbody == null) {

				Vector3 carVelocity = GetComponent<Rigidbody>().velocity.normalized;

				Vector3 contactNormal = collision.contacts[0].normal;

				float crushedDot = Mathf.Abs(Vector3.Dot(carVelocity, contactNormal));

				Vector3 currentVelocity = GetComponent<Rigidbody>().velocity;

				currentVelocity.y = 0;

				velocity = currentVelocity.magnitude * crushedDot;

			} else {

				Vector3 relativeVelocity = collision.relativeVelocity;

				relativeVelocity.y = 0;

				Vector3 relativeVelocityNormal = relativeVelocity.normalized;

				Vector3 contactNormal = collision.contacts[0].normal;

				float relativeDot = Mathf.Abs(Vector3.Dot(relativeVelocityNormal, contactNormal));

				velocity = relativeVelocity.magnitude * relativeDot;

				

			}

			if (velocity > NoDamageSpeed) {

				if (velocity < MinorDamageSpeed) {

					Damage(MinorDamage);

				} else if (velocity < SmallDamageSpeed) {

					Damage(SmallDamage);

				} else if (velocity < MediumDamageSpeed) {

					Damage(MediumDamage);

				} else if (velocity < BigDamageSpeed) {

					Damage(BigDamage);

				} else {

					// At or above BigDamageSpeed, the whole remaining Durability is dealt, so
					// Damage wrecks the car.
					Damage(Durability);

				}

			}

		}

	}

	

	/// <summary>
	/// Clearing the entry after five seconds lets later hits on the same car register again.
	/// </summary>
	IEnumerator RemoveCollidedCar(Car car){

		yield return new WaitForSeconds(5.0f);

		CollidedCars.Remove(car);

	}

	

	/// <summary>
	/// Refuses shots inside the cooldown or with no ammo, and spends a round unless the manager
	/// reports Premium. It saves the count, flashes each muzzle, then sphere-casts along +z from
	/// the car for layer 8; a Car on the hit transform takes ShootingDamage.
	/// </summary>
	public void Shoot() {

		if (Time.time - lastShootingTime < ShootingCooldown) {

			return;

		}

		if (CurrentAmmo <= 0) {

			return;

		}

		lastShootingTime = Time.time;

		if (MobivateManager.Instance == null || !MobivateManager.Instance.Premium) {

			CurrentAmmo--;

		}

		PlayerPrefs.SetInt(PlayerPrefsKeys.CarAmmo(this), CurrentAmmo);

		PlayerPrefs.Save();

		if (ShootingSound != null) {

			SoundManager.Instance.Source.PlayOneShot(ShootingSound);

		}

		if (ShootingFlashPositions.Length > 0 && ShootingFlashPrefab != null) {

			foreach (Transform pos in ShootingFlashPositions) {

				// Flashes are parented to the model so they move with the car, placed at each
				// muzzle with world-aligned rotation.
				GameObject flash = Instantiate(ShootingFlashPrefab);

				flash.transform.parent = Model.transform;

				flash.transform.position = pos.position;

				flash.transform.rotation = Quaternion.identity;

			}

		}

		RaycastHit hit;

		if (Physics.SphereCast(new Ray(transform.position, Vector3.forward), ShootingRadius, out hit, float.MaxValue, 1<<8)) {

			Car car = hit.transform.GetComponent<Car>();

			if (car != null) {

				car.Damage(ShootingDamage);

			}

		}

	}

	

	/// <summary>
	/// Does nothing when ammo is already full; otherwise it adds and caps, so 18 of 20 plus 5 ends
	/// at 20.
	/// </summary>
	public void Restock(int ammo) {

		if (CurrentAmmo >= MaxAmmo) {

			return;

		}

		CurrentAmmo += ammo;

		CurrentAmmo = Mathf.Min(CurrentAmmo, MaxAmmo);

		PlayerPrefs.SetInt(PlayerPrefsKeys.CarAmmo(this), CurrentAmmo);

		PlayerPrefs.Save();

	}

	

	/// <summary>
	/// The early returns make sure a wreck is only handled once and that nothing is damaged after
	/// game over.
	/// </summary>
	public void Damage(float damage) {

		if (GameManager.Instance.GameOver) {

			return;

		}

		if (Durability <= 0) {

			return;

		}

		Durability -= damage;

		// The player car starts the game-over coroutine, stops colliding and is hidden; any other
		// car increments Planes, is destroyed at the end of the frame and leaves the spawned
		// traffic list.
		if (Durability <= 0) {

			if (ExplosionPrefab != null) {

				GameObject explosion = Instantiate(ExplosionPrefab, transform.position, transform.rotation) as GameObject;

				// Runs on the GameManager so the explosion is still removed after this car is
				// destroyed.
				GameManager.Instance.StartCoroutine(DestroyDelayed(explosion));

			}

			if (PlayerInstance == this) {

				StartCoroutine(GameManager.Instance.Over());

				if (PlayerInstance.GetComponent<Rigidbody>()) {

					PlayerInstance.GetComponent<Rigidbody>().isKinematic = true;

					PlayerInstance.GetComponent<Rigidbody>().detectCollisions = false;

				}

				foreach (Renderer r in GetComponentsInChildren<Renderer>()) {

					r.enabled = false;

				}

			} else {

				GameManager.Instance.Planes++;

				Destroy(gameObject);

				Track.Instance.SpawnedTraffic.Remove(gameObject);

			}

		}

	}

	

	/// <summary>
	/// Removes the explosion effect after three seconds.
	/// </summary>
	IEnumerator DestroyDelayed(GameObject explosion) {
		yield return new WaitForSeconds(3.0f);
		Destroy(explosion);

	}

	

}
