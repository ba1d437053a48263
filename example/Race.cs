// The engine's part for the race level: builds in code what its scene would hold, and plays a round.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Race
{
	/// <summary>
	/// The name that Build is registered under; Load and the tests load the level by it.
	/// </summary>
	public const string Level = "RaceScene";

	/// <summary>
	/// Runs before the first call to Load or Play, so the builder is registered before LoadLevel
	/// looks it up; reading the constant Level alone does not run it.
	/// </summary>
	static Race() => Application.AddLevel(Level, Build);

	public static void Load() => Application.LoadLevel(Level);

	/// <summary>Holds the two axes and runs frames until the Continue panel shows, a minute of frames at most.</summary>
	public static void Play(float squirrelAxis, float carAxis)
	{
		// Input keeps these values after Play returns, so later frames, and the next round unless
		// they are reset, see the same axes.
		Input.SetAxis("SquirrelHorizontal", squirrelAxis);
		Input.SetAxis("CarHorizontal", carAxis);
		int frame = 0;
		// The do-while always runs at least one frame, and the ++frame check stops it after at
		// most 3600 frames, a minute at the fixed 1/60 s step.
		do
			Engine.Frame();
		while (GameObject.Find("ContinuePanel") == null && ++frame < 3600);
	}

	static GameObject Make(string name, float x = 0, float y = 0, float z = 0, Transform parent = null)
	{
		var g = new GameObject(name);
		g.transform.position = new Vector3(x, y, z);
		g.transform.parent = parent;
		return g;
	}

	/// <summary>
	/// Size is the full extent about the position, so a width of 20 reaches 10 to each side; a
	/// trigger sends OnTriggerEnter with any box it overlaps, while SphereCast sees only solid
	/// boxes.
	/// </summary>
	static GameObject Box(string name, float x, float y, float z, float width, float height, float depth, bool trigger = true)
	{
		GameObject g = Make(name, x, y, z);
		Collider box = g.AddComponent<Collider>();
		box.size = new Vector3(width, height, depth);
		box.isTrigger = trigger;
		return g;
	}

	/// <summary>A trigger across the road at z.</summary>
	static T Zone<T>(string name, float z, float width = 40) where T : Component, new() => Box(name, 0, 1, z, width, 4, 1).AddComponent<T>();

	/// <summary>
	/// A child of holder whose AudioSource prints its name on Play, as "sound: crash".
	/// </summary>
	static AudioSource Sound(string name, Component holder) => Make(name, parent: holder.transform).AddComponent<AudioSource>();

	/// <summary>
	/// LoadLevel enables only new roots whose activeSelf is true, so these get no Awake or OnEnable
	/// at load.
	/// </summary>
	static GameObject Inactive(string name, float x = 0, float y = 0, float z = 0)
	{
		GameObject g = Make(name, x, y, z);
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Camera.main is the first active object tagged MainCamera, so whichever of these is active
	/// decides which one is shown.
	/// </summary>
	static GameObject Camera(string name, float x, float y, float z)
	{
		GameObject g = Inactive(name, x, y, z);
		g.AddComponent<Camera>();
		g.tag = "MainCamera";
		return g;
	}

	/// <summary>
	/// LoadLevel wakes the new objects only after this returns, so every field set here is in place
	/// before any Awake or OnEnable.
	/// </summary>
	static void Build()
	{
		// Solid and 300 deep about z 100, so it spans z -50 to 250, with its top at y 0.
		Box("Road", 0, -0.5f, 100, 20, 1, 300, false);
		Make("GameManager").AddComponent<GameManager>().gameObject.AddComponent<DontDestroyMe>();
		Make("DontDestroyStuff").AddComponent<DontDestroyStuff>().gameObject.AddComponent<DontDestroyMe>();

		GameObject car = Box("Coche", 0, 0.975f, 0, 2, 1, 4, false);
		car.tag = "Car";
		car.AddComponent<CarScript>().fSpeedForward = 10;

		GameObject squirrel = Box("Squirrel", 8, 0.85f, 54, 1, 1, 1);
		squirrel.tag = "Player";
		// Kinematic, so Engine.Frame does not step it under gravity.
		squirrel.AddComponent<Rigidbody>().isKinematic = true;
		squirrel.AddComponent<SquirrelMovement>().goTarget = Make("SquirrelTarget", 0, 0.85f, 50, squirrel.transform);
		GameObject body = Box("SquirrelHit", 8, 0.85f, 54, 1, 1, 1);
		body.transform.parent = squirrel.transform;
		GetHit getHit = body.AddComponent<GetHit>();
		getHit.patito = Sound("patito", getHit);

		Make("ContinuePanel").AddComponent<Continue>();
		Make("FoPanel");
		Make("SqPanel");
		Make("FoxScore").AddComponent<Text>().gameObject.AddComponent<GetScoreFox>();
		Make("SquirrelScore").AddComponent<Text>().gameObject.AddComponent<GetScoreSquirrel>();

		// Cameras: the set number and a letter name each; the first is the one active at load, with the listener.
		int[] setSizes = { 1, 2, 2, 2, 2, 3, 1 };
		// Camera k of a set sits at x -6 when k is even and at 6 when k is odd, at z set*9: set 5
		// gives Cam5a, Cam5b and Cam5c at x -6, 6 and -6, all at z 45.
		GameObject[][] sets = setSizes.Select((size, set) => Enumerable.Range(0, size)
			.Select(k => Camera($"Cam{set}{(char)('a' + k)}", k % 2 == 0 ? -6 : 6, 3, set * 9)).ToArray()).ToArray();
		sets[0][0].SetActive(true);
		Make("Listener", parent: sets[0][0].transform).AddComponent<AudioSource>();
		sets[1][0].transform.parent = car.transform;
		sets[1][0].AddComponent<FollowObject>();
		sets[2][0].AddComponent<CameraLookAt>().target = car.transform;
		RotateAround orbit = sets[3][0].AddComponent<RotateAround>();
		orbit.target = squirrel;
		orbit.speed = 30;
		sets[6][0].AddComponent<CameraFollowSquirrel>();
		CameraManager cameras = Make("CameraManager").AddComponent<CameraManager>();
		cameras.goaInitialCameras = sets[0];
		cameras.goaPreCurveCameras = sets[1];
		cameras.goaCurveCameras = sets[2];
		cameras.goaTensionCameras = sets[3];
		cameras.goaDecisionCameras = sets[4];
		cameras.goaHitMissTrioCameras = sets[5];
		cameras.goaPostMortemCameras = sets[6];
		cameras.fTimeSwap = 1.5f;
		Box("CameraZone", 6, 1, 53, 1, 4, 1).AddComponent<ChangeCamera>().goNewCamera = Camera("CamZone", 4, 2, 46);

		Make("TimeManager").AddComponent<TimeManager>();
		Make("CameraShake").AddComponent<CameraShake>();

		// Gauge and key hints (A/D, arrows): empty objects stand for their art.
		GameObject gauge = Inactive("DistanceSlider");
		gauge.AddComponent<Slider>();
		Distance distance = gauge.AddComponent<Distance>();
		distance.tFrom = car.transform;
		distance.tTo = squirrel.transform;
		GameObject keys = Inactive("KeysAD"), arrows = Inactive("KeysArrows");
		keys.AddComponent<BounceUpAndDown>();
		arrows.AddComponent<BounceUpAndDown>();

		// Along the car's way.
		float[] setZones = { 0, 10, 20, 28, 37, 44, 52 };
		// The loop starts at 1, so setZones[0] is unused; CameraSet1 sits at z 10 and CameraSet6
		// at z 52, each zone 40 wide and 1 deep.
		for (int set = 1; set < 7; set++)
			Zone<ChangeCameraSet>("CameraSet" + set, setZones[set]).inewCameraSet = set;
		Zone<SlowTime>("TimeSlower", 31);
		ActivateDistanceSlider show = Zone<ActivateDistanceSlider>("ShowGauge", 34);
		show.goSlider = gauge;
		show.goSpriteTeclas = keys;
		show.goSpriteFlechas = arrows;
		ActionManager decision = Zone<ActionManager>("Decision", 40);
		decision.derrapeSnd = Sound("derrape", decision);
		Zone<CarStopSteering>("StopSteering", 41);
		DeactivateDistanceSlider hide = Zone<DeactivateDistanceSlider>("HideGauge", 42);
		hide.goSlider = gauge;
		hide.goSpritesAD = keys;
		hide.goSpritesLR = arrows;
		// 200 wide at z 56, two past the squirrel at 54.
		DetermineWinner winner = Zone<DetermineWinner>("DetermineWinner", 56, 200);
		winner.crashSnd = Sound("crash", winner);
		winner.patitoSnd = Sound("patito", winner);
		winner.baseballSnd = Sound("baseball", winner);
	}
}
