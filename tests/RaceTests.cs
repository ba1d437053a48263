/*
 * Plays the race level through the stubbed engine and checks what each stretch of the road does,
 * frame by frame. The constructor destroys every GameObject it can still find, resets the time
 * scale and both axes, then loads the level again, so each test starts from the same freshly built
 * scene. Tests run one at a time because that engine state is static. The helpers call
 * Engine.Frame directly: Frames runs a fixed count, Record samples a value after each frame, and
 * Until steps until a condition holds. Since every frame is 1/60 s of real time, N seconds is
 * about 60·N frames.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test plays the race level that example/ builds, from a clean start.</summary>
public class RaceTests
{
	public RaceTests()
	{
		// LoadLevel removes only roots that are not marked kept, so without this, any kept object
		// and its values would carry into the next test.
		foreach (GameObject kept in Object.FindObjectsOfType(typeof(GameObject)))
			Object.Destroy(kept);
		// A test that ends during a slow-down or a shake would otherwise leave the static scale
		// below 1.
		Time.timeScale = 1;
		Input.SetAxis("SquirrelHorizontal", 0);
		Input.SetAxis("CarHorizontal", 0);
		Race.Load();
	}

	static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();
	static bool Shown(string name) => GameObject.Find(name) != null;
	static (string, string) Scores() => (Find<Text>("FoxScore").text, Find<Text>("SquirrelScore").text);

	static void Frames(int count)
	{
		for (int frame = 0; frame < count; frame++)
			Engine.Frame();
	}

	/// <summary>
	/// Element i is read after frame i+1, so the value before the first frame is never sampled.
	/// </summary>
	static float[] Record(int frames, Func<float> read) => Enumerable.Range(0, frames).Select(_ => { Engine.Frame(); return read(); }).ToArray();

	static void Until(Func<bool> condition)
	{
		for (int frame = 0; !condition(); frame++)
		{
			// 3600 frames is a minute at the fixed 1/60 s step.
			Assert.True(frame < 3600, "not within a minute of frames");
			Engine.Frame();
		}
	}

	/// <summary>
	/// With no key the fox is expected to win, scoring 1 to 0; holding the squirrel's axis at 1
	/// gives the squirrel the round and the point.
	/// </summary>
	[Theory]
	[InlineData(0, "FoPanel", "SqPanel", "1", "0")] // no keys: the car hits the squirrel
	[InlineData(1, "SqPanel", "FoPanel", "0", "1")] // the squirrel's key: it jumps clear
	public void ARoundShowsTheWinnersPanelAndGivesTheWinnerAPoint(float squirrelAxis, string winner, string loser, string fox, string squirrel)
	{
		Race.Play(squirrelAxis, 0);
		Assert.True(Shown(winner) && Shown("ContinuePanel"));
		Assert.False(Shown(loser));
		Assert.Equal((fox, squirrel), Scores());
	}

	[Fact]
	public void TheCarsKeyTurnsItFromTheDecisionZoneToTheStopSteeringZone()
	{
		Input.SetAxis("CarHorizontal", 1);
		CarScript car = Find<CarScript>("Coche");
		Until(() => car.fRotationY != 0);
		// With the car's axis at 1, the first nonzero fRotationY must be minus fGiroStrenght less
		// 100; a strength of 20 would give -120.
		Assert.Equal(-1 * Find<ActionManager>("Decision").fGiroStrenght - 100, car.fRotationY);
		Until(() => car.fRotationY == 0);
		float heading = car.transform.rotation.eulerAngles.y;
		// eulerAngles runs from 0 to 360, so a turn of -30 degrees reads as 330 and any turn to
		// the negative side lands in this range.
		Assert.InRange(heading, 270, 359);
		Frames(60);
		Assert.Equal(heading, car.transform.rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void ContinueReplaysWithTheScoreKeptAndExitClearsItForTheMenu()
	{
		// The first round goes to the fox and the second, with the squirrel's key, to the
		// squirrel, so 1 to 1 shows that the score survived Continue.
		Race.Play(0, 0);
		GameManager game = Find<GameManager>("GameManager");
		GameObject car = GameObject.Find("Coche");
		Find<Continue>("ContinuePanel").YesContinue();
		Assert.Equal(Race.Level, Application.loadedLevelName);
		Assert.True(car == null && Shown("Coche"));
		Race.Play(1, 0);
		Assert.Same(game, Assert.Single(Object.FindObjectsOfType(typeof(GameManager))));
		Assert.Equal(("1", "1"), Scores());
		Find<Continue>("ContinuePanel").ExitToMainMenu();
		// No builder is registered for this name here, so LoadLevel builds nothing for it.
		Assert.Equal("MenuScene", Application.loadedLevelName);
		Assert.Equal((0, 0), (game.iFoxScore, game.iSquirrelScore));
	}

	[Fact]
	public void CutsComeEveryFTimeSwapFromTheLastZonesSetNeverTheSameCameraTwice()
	{
		CameraManager cameras = Find<CameraManager>("CameraManager");
		// One frame first, so that Camera.main reflects the first Start and Update calls.
		Engine.Frame();
		GameObject last = Camera.main.gameObject;
		int lastCut = 0, zone = 0;
		for (int frame = 1; !Shown("ContinuePanel"); frame++)
		{
			GameObject[] set = cameras.goaCurrentCameras;
			Engine.Frame();
			// A new array means a zone switched the set; the sets must come in order 1 to 6.
			if (cameras.goaCurrentCameras != set)
				Assert.Same(cameras.goaaCameraSets[++zone], cameras.goaCurrentCameras);
			// A frame where fTimeCurrent equals fTimeSwap is taken as the frame of a cut.
			if (cameras.fTimeCurrent != cameras.fTimeSwap)
				continue;
			GameObject cut = Camera.main.gameObject;
			Assert.Contains(cut, cameras.goaCurrentCameras);
			Assert.NotSame(last, cut);
			// 1.5 s is 90 frames; one frame either way allows for float rounding.
			Assert.InRange(frame - lastCut, 89, 91);
			(last, lastCut) = (cut, frame);
		}
		Assert.Equal(6, zone);

		Until(() => cameras.fTimeCurrent == cameras.fTimeSwap);
		// 0.5 s should give 30 frames between cuts.
		cameras.ChangeTimeSwapCameras(0.5f);
		int frames = 0;
		do
		{
			Engine.Frame();
			frames++;
		} while (cameras.fTimeCurrent != cameras.fTimeSwap);
		Assert.InRange(frames, 29, 31);
	}

	[Fact]
	public void TheSquirrelsCameraZoneMovesTheListenerOntoItsCamera()
	{
		Until(() => Camera.main.name == "CamZone");
		Transform listener = GameObject.Find("Listener").transform, camera = Camera.main.transform;
		Assert.Same(camera, listener.parent);
		Assert.Equal(0, Vector3.Distance(camera.position, listener.position), 4);
		Assert.False(Shown("Cam0a"));
	}

	[Fact]
	public void ShakeStopsTimeForItsFirstThirdThenGivesTheCameraBackItsRotation()
	{
		Until(() => Camera.main.name == "CamZone");
		Transform camera = Camera.main.transform;
		Quaternion rotation = camera.rotation;
		// The checks leave the frames at each edge unchecked: samples 1 to 28 must be 0 and
		// samples 31 to 88 must be 1, which puts the switch near 0.5 s, a third of 1.5.
		Find<CameraShake>("CameraShake").Shake(0.6f, 1.5f, true);
		Engine.Frame();
		Assert.NotEqual(rotation, camera.rotation);
		float[] scales = Record(100, () => Time.timeScale);
		Assert.All(scales.Take(28), scale => Assert.Equal(0f, scale));
		Assert.All(scales.Skip(30).Take(58), scale => Assert.Equal(1f, scale));
		Assert.Equal(rotation, camera.rotation);
	}

	[Fact]
	public void TheCameraMoversFollowTheirTargets()
	{
		Engine.Frame();
		CameraManager cameras = Find<CameraManager>("CameraManager");
		// Engine.Frame skips scripts on inactive objects, so this stops the manager while the four
		// movers below run side by side.
		cameras.gameObject.SetActive(false);
		Transform follow = cameras.goaPreCurveCameras[0].transform, look = cameras.goaCurveCameras[0].transform;
		Transform orbit = cameras.goaTensionCameras[0].transform, drift = cameras.goaPostMortemCameras[0].transform;
		foreach (Transform camera in new[] { follow, look, orbit, drift })
			camera.gameObject.SetActive(true);
		Transform car = GameObject.Find("Coche").transform, squirrel = GameObject.Find("Squirrel").transform;

		Frames(150);
		// After 2.5 s the follow camera must sit on the car, to 3 decimals.
		Assert.Equal(0, Vector3.Distance(follow.position, car.position), 3);
		Assert.Equal(0, Vector3.Distance(look.forward, (car.position - look.position).normalized), 3);
		Vector3 start = orbit.position;
		float radius = Vector3.Distance(start, squirrel.position);
		Frames(60);
		Assert.Equal(radius, Vector3.Distance(orbit.position, squirrel.position), 3);
		// The orbit keeps its radius but must move more than 1 unit in a second.
		Assert.True(Vector3.Distance(start, orbit.position) > 1);

		Frames(1300);
		float x = drift.position.x;
		// After 1300 more frames the drift must settle between -1.01 and -1 on x and then stay
		// exactly there.
		Assert.InRange(x, -1.01f, -1);
		Frames(10);
		Assert.Equal(x, drift.position.x);
	}

	[Fact]
	public void TheTimeSlowerEasesTimeDownHoldsItThenGivesItBackEachTimeTheCarComesThrough()
	{
		SlowTime slower = Find<SlowTime>("TimeSlower");
		Transform car = GameObject.Find("Coche").transform;
		// The held scale is expected to be three times fTimeScale; 0.1 would give 0.3.
		float slow = slower.fTimeScale * 3;
		for (int pass = 0; pass < 2; pass++)
		{
			var scales = new List<float>();
			Until(() =>
			{
				scales.Add(Time.timeScale);
				return Time.timeScale == slow;
			});
			Assert.Equal(scales.OrderByDescending(scale => scale), scales);
			// More than one value between 1 and the held scale shows an easing, not a jump.
			Assert.True(scales.Count(scale => scale < 1 && scale > slow) > 1);
			int held = 0;
			for (; Time.timeScale == slow; held++)
				Engine.Frame();
			// The hold in frames should be fTimeReturnToNormal times 60, within two frames; 2 s
			// gives 118 to 122.
			Assert.InRange(held, slower.fTimeReturnToNormal * 60 - 2, slower.fTimeReturnToNormal * 60 + 2);
			Assert.InRange(Time.timeScale, slow, 1);
			float[] back = Record(60, () => Time.timeScale);
			Assert.All(back, scale => Assert.InRange(scale, slow, 1));
			Assert.Equal(1f, back.Last(), 6);
			// Moving the car back to z 25 sends it through the slower at z 31 once more.
			car.position = new Vector3(0, car.position.y, 25);
		}
	}

	[Fact]
	public void TheGaugeShowsTheDistanceUntilTheSecondZoneHidesItWithTheKeyHints()
	{
		Slider gauge = Find<ActivateDistanceSlider>("ShowGauge").goSlider.GetComponent<Slider>();
		Transform car = GameObject.Find("Coche").transform, squirrel = GameObject.Find("Squirrel").transform;
		Until(() => Shown("DistanceSlider"));
		Assert.Equal(Vector3.Distance(car.position, squirrel.position), gauge.maxValue);
		Assert.True(Shown("KeysAD") && Shown("KeysArrows"));
		Engine.Frame();
		Assert.Equal(Vector3.Distance(car.position, squirrel.position), gauge.value);
		// maxValue is the distance when the gauge appears, so one frame later the car has closed
		// in and value is below it.
		Assert.True(gauge.value < gauge.maxValue);
		Until(() => !Shown("DistanceSlider"));
		Assert.False(Shown("KeysAD") || Shown("KeysArrows"));
	}

	[Fact]
	public void AKeyHintsHeightRisesAndFalls()
	{
		Transform hint = Find<ActivateDistanceSlider>("ShowGauge").goSpriteTeclas.transform;
		hint.gameObject.SetActive(true);
		float[] heights = Record(60, () => hint.localScale.y);
		float[] steps = heights.Zip(heights.Skip(1), (before, after) => after - before).ToArray();
		// A scale that goes both up and down within 60 frames counts as a bounce.
		Assert.Contains(steps, step => step > 0);
		Assert.Contains(steps, step => step < 0);
	}
}
