/*
 * Drives GameManager through the same host as the example. Level saves a level, score and vehicle,
 * builds the scene with Scene.Build and runs one frame so every Start has run. Each test then
 * presses buttons or sets flags, runs whole frames with Engine.Run or Engine.Frame, and asserts on
 * the scene's objects, timeScale, PlayerPrefs and the console output captured by Output. Scene and
 * PlayerPrefs state is static, so each test rebuilds it through Level before use, and anything
 * else it changes globally, such as Application.platform, it restores itself.
 */
using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameManagerTests
{
	/// <summary>
	/// The six freeze flags together add up to 126. The stub enum has no single member for that
	/// value.
	/// </summary>
	private const RigidbodyConstraints Frozen = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;

	/// <summary>
	/// What the level and vehicle screens save, then the level scene built and its first frame run.
	/// </summary>
	private static GameManager Level(int level, int vehicle, int totalScore = 0)
	{
		// PlayerPrefs and gameplay.count are static and outlive a test, so they are reset here
		// before every build.
		PlayerPrefs.DeleteAll();
		PlayerPrefs.SetInt("level", level);
		PlayerPrefs.SetInt("TotalScore", totalScore);
		gameplay.count = vehicle;
		GameManager manager = Scene.Build();
		Engine.Frame();
		return manager;
	}

	/// <summary>
	/// Debug.Log in the stub writes to Console.Out, so swapping the writer captures ad, OpenURL and
	/// PlayOneShot lines. The finally block restores the console even when the action throws.
	/// </summary>
	private static string Output(Action action)
	{
		StringWriter writer = new StringWriter();
		TextWriter console = Console.Out;
		Console.SetOut(writer);
		try
		{
			action();
		}
		finally
		{
			Console.SetOut(console);
		}
		return writer.ToString();
	}

	[Fact]
	public void StartSetsUpTheSavedLevelAndVehicle()
	{
		GameManager manager = Level(3, 1, 1200);
		Transform vehicle = manager.player[1].transform;
		Assert.True(manager.levels[3].activeSelf);
		Assert.False(manager.levels[2].activeSelf);
		Assert.True(manager.player[1].activeSelf);
		Assert.False(manager.player[0].activeSelf);
		Assert.False(manager.truck.activeSelf);
		// Equality of these structs compares field by field, so the vehicle must sit exactly on
		// the level-3 spawn point and rotation.
		Assert.Equal(manager.positionarray[3].position, vehicle.position);
		Assert.Equal(manager.positionarray[3].rotation, vehicle.rotation);
		Assert.Equal(200f, manager.time);
		Assert.Equal(manager.instruction[3], manager.instructiontext.text);
		Assert.Same(vehicle, manager.maincamera.GetComponent<Utiltiy.VehicleCamera>().target);
		Assert.Same(vehicle, manager.maincanves.transform.GetChild(0).GetComponent<MapCanvasController>().playerTransform);
		Assert.Same(manager.texture2.GetComponent<MeshRenderer>().materials, manager.truck4.GetComponent<MeshRenderer>().materials);
		Assert.Same(manager.tankertexture1.GetComponent<MeshRenderer>().materials, manager.tanker2.GetComponent<MeshRenderer>().materials);
		Assert.True(manager.levels[3].transform.GetChild(1).gameObject.activeSelf);
		Assert.False(manager.levels[3].transform.GetChild(2).gameObject.activeSelf);
		Assert.Equal("1200", manager.scoretext.text);
		// After the first frame, 114 more frames make 115 (about 1.92 s) with the panel still
		// hidden. Twelve more make 127 (about 2.12 s) with it shown, so it appears between those
		// two times.
		Engine.Run(1.9f);
		Assert.False(manager.insrtuctionpanel.activeSelf);
		Engine.Run(0.2f);
		Assert.True(manager.insrtuctionpanel.activeSelf);
		// Level 0 drives the truck; vehicle 0 repaints only the trucks.
		manager = Level(0, 0);
		Assert.True(manager.truck.activeSelf);
		Assert.True(manager.levels[0].activeSelf);
		Assert.Same(manager.truck.transform, manager.maincamera.GetComponent<Utiltiy.VehicleCamera>().target);
		Assert.Same(manager.texture1.GetComponent<MeshRenderer>().materials, manager.truck2.GetComponent<MeshRenderer>().materials);
		Assert.Equal("tanker1", manager.tanker1.GetComponent<MeshRenderer>().materials[0].name);
	}

	[Fact]
	public void StartOkTurnsOnTheControlsAndOnLevel2AsksForARating()
	{
		GameManager manager = Level(2, 0);
		// StartOk is pressed after about 2.1 s. The rate panel is still hidden 5.9 s later and
		// shown by 6.1 s, with time frozen. Level 3 never shows it within 7 s.
		Engine.Run(2.1f);
		Assert.Contains("Chartboost", Output(manager.StartOk));
		Assert.False(manager.insrtuctionpanel.activeSelf);
		Assert.True(manager.rcccanves.enabled && manager.timeimage.enabled && manager.timeimg.enabled && manager.timestart);
		Assert.True(manager.pausebutton.gameObject.activeSelf && manager.camerabutton.gameObject.activeSelf);
		Engine.Run(5.9f);
		Assert.False(manager.rateUspanel.activeSelf);
		Engine.Run(0.2f);
		Assert.True(manager.rateUspanel.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		manager = Level(3, 0);
		manager.StartOk();
		Engine.Run(7f);
		Assert.False(manager.rateUspanel.activeSelf);
	}

	[Fact]
	public void HeldEscapePausesOnceAndResumeRestoresTheHud()
	{
		GameManager manager = Level(1, 0);
		manager.StartOk();
		// The key stays held for six frames, yet exactly one PlayOneShot must appear. That shows
		// the pause happens once, not on every frame the key is down.
		Engine.heldKeys.Add(KeyCode.Escape);
		string output = Output(() => Engine.Run(0.1f));
		Engine.heldKeys.Clear();
		Assert.Single(Regex.Matches(output, "PlayOneShot"));
		Assert.True(manager.pausepanel.activeSelf);
		Assert.False(manager.rcccanves.enabled || manager.pausebutton.gameObject.activeSelf || manager.camerabutton.gameObject.activeSelf);
		Assert.Equal(0f, Time.timeScale);
		// The rate panel is opened while paused to check that Resume closes it too.
		manager.RateUsPanel();
		manager.Resume();
		Assert.False(manager.pausepanel.activeSelf || manager.rateUspanel.activeSelf);
		Assert.True(manager.rcccanves.enabled && manager.pausebutton.gameObject.activeSelf && manager.camerabutton.gameObject.activeSelf);
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void SuccessPanelUnlocksACarOnTheFirstClearAndAddsToTheScore()
	{
		// Level 5 with a score of 1200 is cleared twice. The first clear unlocks car2, shows the
		// unlock panel and raises the score to 1600. The second shows the success panel and raises
		// it to 2000. Level 4 from 0 gives 400 and no unlock panel.
		GameManager manager = Level(5, 0, 1200);
		manager.SuccessPanel();
		Assert.Equal(1, PlayerPrefs.GetInt("car2"));
		Assert.True(manager.unlockpanel.activeSelf);
		Assert.False(manager.successpanel.activeSelf);
		Assert.False(manager.rcccanves.enabled || manager.fillbar.enabled || manager.maincanves.transform.GetChild(0).gameObject.activeSelf);
		Assert.Equal(1600, PlayerPrefs.GetInt("TotalScore"));
		Assert.Equal(0f, Time.timeScale);
		manager.SuccessPanel();
		Assert.True(manager.successpanel.activeSelf);
		Assert.Equal(2000, PlayerPrefs.GetInt("TotalScore"));
		manager = Level(4, 0);
		manager.SuccessPanel();
		Assert.True(manager.successpanel.activeSelf);
		Assert.False(manager.unlockpanel.activeSelf);
		Assert.Equal(400, PlayerPrefs.GetInt("TotalScore"));
	}

	[Fact]
	public void SuccessSavesTheNextLevelOrOnLevel9OpensThePurchaseScene()
	{
		GameManager manager = Level(4, 0);
		manager.SuccessPanel();
		manager.Success();
		// Success only asks for a scene. The stub switches scenes at the end of the next Frame, so
		// loadedScene is checked after it.
		Engine.Frame();
		Assert.Equal(5, PlayerPrefs.GetInt("level"));
		Assert.Equal("CrazyLevelScene", Engine.loadedScene);
		Assert.Equal(1f, Time.timeScale);
		manager = Level(9, 0);
		manager.Success();
		Engine.Frame();
		Assert.Equal(9, PlayerPrefs.GetInt("level"));
		Assert.Equal("inappurchase", Engine.loadedScene);
	}

	[Fact]
	public void FailedPanelHidesTheHudAndFreezesTime()
	{
		GameManager manager = Level(1, 0);
		manager.StartOk();
		manager.FailedPanel();
		Assert.True(manager.failedpanel.activeSelf);
		Assert.False(manager.rcccanves.enabled || manager.pausebutton.gameObject.activeSelf || manager.camerabutton.gameObject.activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void LeavingLoadsTheMenuTheSameSceneOrMadlevel()
	{
		GameManager manager = Level(1, 0);
		string output = Output(manager.MainMenu);
		Assert.Contains("AdViewTest banner disposed", output);
		Assert.Contains("AppLovin: interstitial shown", output);
		Engine.Frame();
		Assert.Equal("MainMenue", Engine.loadedScene);
		manager = Level(1, 0);
		// Restart goes by loadedLevel, and the stub records an index load as its string, "3".
		Application.loadedLevel = 3;
		manager.FailedPanel();
		manager.Restart();
		Engine.Frame();
		Assert.Equal("3", Engine.loadedScene);
		Assert.Equal(1f, Time.timeScale);
		manager = Level(1, 0);
		manager.Temporary();
		Engine.Frame();
		Assert.Equal("Madlevel", Engine.loadedScene);
	}

	[Fact]
	public void RateusClosesThePanelAndOpensTheStorePage()
	{
		GameManager manager = Level(2, 0);
		manager.RateUsPanel();
		string output = Output(manager.Rateus);
		Assert.False(manager.rateUspanel.activeSelf);
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("OpenURL: market://details?id=" + Constants.PACKAGE_NAME, output);
	}

	[Fact]
	public void SecondCameraCyclesTheVehiclesViews()
	{
		// Level 0 cycles the truck's pair of views; a later level with vehicle 2 cycles threecamera[6] and [7].
		Cycle(Level(0, 0), 0, 1);
		Cycle(Level(4, 2), 6, 7);
	}

	private static void Cycle(GameManager manager, int first, int second)
	{
		// Every threecamera object is switched off first, so any view that is on afterwards was
		// turned on by secondcamera.
		Array.ForEach(manager.threecamera, (Camera camera) => camera.gameObject.SetActive(value: false));
		GameObject main = manager.maincamera.gameObject;
		GameObject one = manager.threecamera[first].gameObject;
		GameObject two = manager.threecamera[second].gameObject;
		manager.secondcamera();
		Assert.True(one.activeSelf);
		Assert.False(main.activeSelf || two.activeSelf);
		manager.secondcamera();
		Assert.True(two.activeSelf);
		Assert.False(main.activeSelf || one.activeSelf);
		manager.secondcamera();
		Assert.True(main.activeSelf);
		Assert.False(one.activeSelf || two.activeSelf);
	}

	[Fact]
	public void CutscenesFreezeAndFreeTheVehicleAndFadeOut()
	{
		GameManager manager = Level(6, 1);
		Rigidbody rigidbody = manager.player[1].GetComponent<Rigidbody>();
		manager.freez();
		Assert.Equal(Frozen, rigidbody.constraints);
		// These lines put the scene into the state the marking sequence expects: main camera off
		// and scene cameras 2 and 3 on.
		manager.maincamera.gameObject.SetActive(value: false);
		manager.scenecamera[2].gameObject.SetActive(value: true);
		manager.scenecamera[3].gameObject.SetActive(value: true);
		manager.marking();
		// At 0.2 s the false marker is hidden. At 7.7 s the sphere and pipes have moved while the
		// vehicle is still frozen. By 8.2 s the main camera and HUD are back, the scene cameras
		// are off and the constraints are None.
		Engine.Run(0.2f);
		Assert.False(manager.falsemarker.activeSelf);
		Engine.Run(7.5f);
		Assert.True(manager.spehere.position.z > 0f && manager.pipes1.position.y < 0f);
		Assert.False(manager.maincamera.gameObject.activeSelf || manager.rcccanves.enabled);
		Assert.Equal(Frozen, rigidbody.constraints);
		Engine.Run(0.5f);
		Assert.True(manager.maincamera.gameObject.activeSelf && manager.rcccanves.enabled);
		Assert.False(manager.scenecamera[2].gameObject.activeSelf || manager.scenecamera[3].gameObject.activeSelf);
		Assert.Equal(RigidbodyConstraints.None, rigidbody.constraints);
		// The fade is on by 3.2 s after calcortine and off again by 3.7 s.
		manager.calcortine();
		Engine.Run(3.2f);
		Assert.True(manager.fade.activeSelf);
		Engine.Run(0.5f);
		Assert.False(manager.fade.activeSelf);
		Assert.Equal(-40f / 60f, manager.levelsplayerstand[0].transform.position.z, 3);
		// After scene3f the fade is on by 1.6 s and off by 1.8 s.
		manager.scene3f();
		Engine.Run(1.6f);
		Assert.True(manager.fade.activeSelf);
		Engine.Run(0.2f);
		Assert.False(manager.fade.activeSelf);
	}

	[Fact]
	public void ALevelUpAsksForTheLevelsAdOnce()
	{
		GameManager manager = Level(3, 0);
		// The flag is set directly, as the example's trigger steps do. Within 1.4 s there must be
		// no AppLovin ad, and levelup and the camera button must both be off. Over the next 3 s
		// exactly one AppLovin ad must be shown.
		manager.levelup = true;
		Assert.DoesNotContain("AppLovin", Output(() => Engine.Run(1.4f)));
		Assert.False(manager.levelup || manager.camerabutton.gameObject.activeSelf);
		Assert.Single(Regex.Matches(Output(() => Engine.Run(3f)), "AppLovin: interstitial shown"));
		try
		{
			// Application.platform is static, so the finally block puts LinuxPlayer back for later
			// tests. The same step must show a Start.io ad on Android and none on LinuxPlayer.
			Application.platform = RuntimePlatform.Android;
			manager = Level(1, 0);
			manager.levelup = true;
			Assert.Contains("Start.io: interstitial shown", Output(() => Engine.Run(1.6f)));
		}
		finally
		{
			Application.platform = RuntimePlatform.LinuxPlayer;
		}
		manager = Level(1, 0);
		manager.levelup = true;
		Assert.DoesNotContain("Start.io: interstitial shown", Output(() => Engine.Run(1.6f)));
	}

	[Fact]
	public void StartShowsTheBannerOnceLoadedAndLeavingDisposesIt()
	{
		GameManager manager = null;
		// The capture covers the whole Level call, including Start. The stub's LoadAd calls
		// AdViewDidLoad at once, so the load line, "Banner loaded." and the show at 0,0 must
		// follow each other, separated only by line breaks.
		Assert.Matches("banner YOUR_PLACEMENT_ID load\\s+Banner loaded.\\s+Audience Network: banner shown at 0,0", Output(() => manager = Level(0, 0)));
		manager.Temporary();
		// Temporary asks for a new scene. On the next Frame the engine calls OnDestroy on every
		// behaviour before clearing the scene, and that is where the banner gets disposed.
		Assert.Contains("Audience Network: banner disposed", Output(Engine.Frame));
	}
}
