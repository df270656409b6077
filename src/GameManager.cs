/*
 * Sets up and runs one gameplay scene: Start reads the saved level index from PlayerPrefs and the
 * static gameplay.count vehicle choice, copies materials onto the vehicles, hides every panel,
 * camera and level object, then turns on only the level root, spawn pose, vehicle and instruction
 * text for that index. UI buttons then call the public methods, which toggle panels and the
 * controls canvas, set Time.timeScale, and load other scenes. Update watches levelup, which is set
 * from outside, and starts one of five delayed ad coroutines chosen by lvl. Cutscene helpers are
 * public for other scripts to call; freez must run before mark, because mark releases the
 * Rigidbody constraints that freez sets. The running total score is kept in PlayerPrefs under
 * "TotalScore".
 */
using AudienceNetwork;
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
	/// <summary>
	/// Banner owned by this component; LoadBanner and OnDestroy dispose any existing one before
	/// replacing it or leaving the scene.
	/// </summary>
	public AdView adView;

	/// <summary>
	/// Overwritten in Start by FindObjectOfType, so an inspector value is not kept; it is null when
	/// the scene has no such object.
	/// </summary>
	public GoogleMobileAdsDemoScript AdsObj;

	public InterstitialAdTest fbads;

	/// <summary>
	/// Only used by MainMenu, which calls this component's OnDestroy directly before leaving the
	/// scene.
	/// </summary>
	public AdViewTest Destroy;

	/// <summary>
	/// State for secondcamera's cycle; it starts at 0 (main camera) with each scene load.
	/// </summary>
	private int cameraview;

	/// <summary>
	/// Start gives both level and lvl the saved index; SuccessPanel reads level for its unlock
	/// checks, while every other branch reads lvl.
	/// </summary>
	public int level;

	public int lvl;

	/// <summary>
	/// Update clears this every frame and does nothing else with it.
	/// </summary>
	public bool levelfail;

	/// <summary>
	/// Used in pairs by secondcamera: 0–1 on level 0, then 2–3, 4–5 and 6–7 for gameplay.count 0, 1
	/// and 2, so it needs at least eight entries.
	/// </summary>
	public Camera[] threecamera;

	public GameObject unlockpanel;

	public GameObject truck;

	public GameObject truck2;

	/// <summary>
	/// texture1–texture3 only serve as material sources; Start copies their MeshRenderer materials
	/// onto truck2–truck4 according to gameplay.count.
	/// </summary>
	public GameObject texture1;

	public GameObject texture2;

	public GameObject texture3;

	public GameObject truck3;

	public GameObject truck4;

	public GameObject tanker1;

	public GameObject tanker2;

	/// <summary>
	/// Material sources for tanker1 and tanker2 when gameplay.count is 1 or 2; with count 0 the
	/// tankers keep their own materials.
	/// </summary>
	public GameObject tankertexture1;

	public GameObject tankertexture2;

	public GameObject levelarayval;

	/// <summary>
	/// Consumed once by Update, which starts one ad coroutine and sets it back to false.
	/// </summary>
	public bool levelup;

	public Image fillbar;

	public AudioClip buttonsound;

	public GameObject successpanel;

	public GameObject failedpanel;

	public GameObject pausepanel;

	public GameObject insrtuctionpanel;

	public GameObject rateUspanel;

	public Text instructiontext;

	public Button pausebutton;

	public Button camerabutton;

	public GameObject picktanker;

	public GameObject falsemarker;

	/// <summary>
	/// Start hides entries 0 and 1; Wait later moves entry 0.
	/// </summary>
	public GameObject[] levelsplayerstand;

	/// <summary>
	/// Moved once by mark during the cutscene, along with pipes and pipes1, which Start hides.
	/// </summary>
	public Transform spehere;

	public Transform spehere1;

	public Transform pipes;

	public Transform pipes1;

	public GameObject cistern;

	/// <summary>
	/// score mirrors totalscore after updatescore and is the value SuccessPanel writes to
	/// PlayerPrefs.
	/// </summary>
	public int score;

	public int totalscore;

	public Text scoretext;

	public Camera maincamera;

	/// <summary>
	/// Start hides indices 0–4 and mark turns off 2 and 3, so at least five entries are required.
	/// </summary>
	public Camera[] scenecamera;

	public Camera[] rotatingcamera;

	/// <summary>
	/// Spawn pose per level index 0–9; Start copies position and rotation from the entry matching
	/// lvl.
	/// </summary>
	public Transform[] positionarray;

	/// <summary>
	/// One root per level index; for levels 3–9 Start also hides every child from index 2 upward.
	/// </summary>
	public GameObject[] levels;

	public string[] instruction;

	/// <summary>
	/// Vehicles indexed by gameplay.count for levels 1–9; level 0 drives truck instead.
	/// </summary>
	public GameObject[] player;

	/// <summary>
	/// Driving controls canvas; it is enabled only while play is running and disabled by every
	/// pause, fail, success and cutscene path.
	/// </summary>
	public Canvas rcccanves;

	/// <summary>
	/// Set per level in Start (for example 120 for levels 0, 1 and 7, 100 for level 2); this class
	/// only assigns it.
	/// </summary>
	public float time;

	public Image timeimage;

	public Image timeimg;

	public Text timetext;

	public int gamelevel;

	/// <summary>
	/// Set true by StartOk; this class never reads it.
	/// </summary>
	public bool timestart;

	public Text test;

	public GameObject showpanel;

	/// <summary>
	/// Child 0 carries the MapCanvasController that Start points at the active vehicle;
	/// SuccessPanel hides that child.
	/// </summary>
	public Canvas maincanves;

	/// <summary>
	/// Overlay with a CanvasGroup whose alpha Wait and Scene3fade ramp down.
	/// </summary>
	public GameObject fade;

	public void LoadBanner()
	{
		// Disposing the previous banner first keeps a second call from leaving two banners alive.
		if (adView)
		{
			adView.Dispose();
		}
		// Requests a banner 50 units high; it is not displayed until the load callback fires.
		adView = new AdView("YOUR_PLACEMENT_ID", AdSize.BANNER_HEIGHT_50);
		adView.Register(gameObject);
		// The banner is shown at offset (0, 0) only after a successful load; on failure it is only
		// logged.
		adView.AdViewDidLoad = delegate
		{
			UnityEngine.Debug.Log("Banner loaded.");
			adView.Show(0.0, 0.0);
		};
		adView.AdViewDidFailWithError = delegate(string error)
		{
			UnityEngine.Debug.Log("Banner failed to load with error: " + error);
		};
		adView.AdViewWillLogImpression = delegate
		{
			UnityEngine.Debug.Log("Banner logged impression.");
		};
		adView.AdViewDidClick = delegate
		{
			UnityEngine.Debug.Log("Banner clicked.");
		};
		// Loading starts after all handlers are attached, so no callback can fire before they
		// exist.
		adView.LoadAd();
	}

	/// <summary>
	/// Unity calls this when the component is destroyed, which releases the native banner.
	/// </summary>
	public void OnDestroy()
	{
		if (adView)
		{
			adView.Dispose();
		}
		UnityEngine.Debug.Log("AdViewTest was destroyed!");
	}

	private void Start()
	{
		LoadBanner();
		// These lookups must finish before Update or any button handler uses AdsObj or fbads.
		AdsObj = (GoogleMobileAdsDemoScript)UnityEngine.Object.FindObjectOfType(typeof(GoogleMobileAdsDemoScript));
		fbads = (InterstitialAdTest)UnityEngine.Object.FindObjectOfType(typeof(InterstitialAdTest));
		// gameplay.count selects the material set: 0 reskins only the three trucks, 1 and 2 also
		// reskin both tankers, and any other value leaves every material unchanged.
		if (gameplay.count == 0)
		{
			truck2.GetComponent<MeshRenderer>().materials = texture1.GetComponent<MeshRenderer>().materials;
			truck3.GetComponent<MeshRenderer>().materials = texture1.GetComponent<MeshRenderer>().materials;
			truck4.GetComponent<MeshRenderer>().materials = texture1.GetComponent<MeshRenderer>().materials;
		}
		if (gameplay.count == 1)
		{
			truck2.GetComponent<MeshRenderer>().materials = texture2.GetComponent<MeshRenderer>().materials;
			truck3.GetComponent<MeshRenderer>().materials = texture2.GetComponent<MeshRenderer>().materials;
			truck4.GetComponent<MeshRenderer>().materials = texture2.GetComponent<MeshRenderer>().materials;
			tanker1.GetComponent<MeshRenderer>().materials = tankertexture1.GetComponent<MeshRenderer>().materials;
			tanker2.GetComponent<MeshRenderer>().materials = tankertexture1.GetComponent<MeshRenderer>().materials;
		}
		if (gameplay.count == 2)
		{
			truck2.GetComponent<MeshRenderer>().materials = texture3.GetComponent<MeshRenderer>().materials;
			truck3.GetComponent<MeshRenderer>().materials = texture3.GetComponent<MeshRenderer>().materials;
			truck4.GetComponent<MeshRenderer>().materials = texture3.GetComponent<MeshRenderer>().materials;
			tanker1.GetComponent<MeshRenderer>().materials = tankertexture2.GetComponent<MeshRenderer>().materials;
			tanker2.GetComponent<MeshRenderer>().materials = tankertexture2.GetComponent<MeshRenderer>().materials;
		}
		level = 0;
		// GetInt returns 0 when the key was never saved, so a first run starts at level 0.
		level = PlayerPrefs.GetInt("level");
		lvl = level;
		print("current level:" + PlayerPrefs.GetInt("level"));
		successpanel.SetActive(value: false);
		failedpanel.SetActive(value: false);
		pausepanel.SetActive(value: false);
		pausebutton.gameObject.SetActive(value: false);
		camerabutton.gameObject.SetActive(value: false);
		insrtuctionpanel.gameObject.SetActive(value: false);
		rateUspanel.gameObject.SetActive(value: false);
		// Every panel, extra camera and cutscene object starts hidden; later code turns on only
		// what the current level needs.
		scenecamera[0].gameObject.SetActive(value: false);
		scenecamera[1].gameObject.SetActive(value: false);
		scenecamera[2].gameObject.SetActive(value: false);
		scenecamera[3].gameObject.SetActive(value: false);
		scenecamera[4].gameObject.SetActive(value: false);
		levelsplayerstand[0].gameObject.SetActive(value: false);
		levelsplayerstand[1].gameObject.SetActive(value: false);
		cistern.gameObject.SetActive(value: false);
		pipes.gameObject.SetActive(value: false);
		pipes1.gameObject.SetActive(value: false);
		// Loads the saved total and shows it before any level branch runs.
		totalscore = PlayerPrefs.GetInt("TotalScore");
		showscore();
		unlockpanel.gameObject.SetActive(value: false);
		showpanel.gameObject.SetActive(value: false);
		rcccanves.enabled = false;
		timeimage.enabled = false;
		timeimg.enabled = false;
		// Shows the instruction panel after 2 seconds of scaled time; the next line resets
		// timeScale to 1, since a previous scene may have left it at 0 and Invoke would otherwise
		// never fire.
		Invoke("InstructionWindow", 2f);
		Time.timeScale = 1f;
		// Every level, vehicle and rotating camera is switched off here, so exactly one branch
		// below decides what is visible.
		foreach (GameObject levelobject in levels)
		{
			levelobject.gameObject.SetActive(value: false);
		}
		foreach (GameObject vehicle in player)
		{
			vehicle.gameObject.SetActive(value: false);
		}
		foreach (Camera camera in rotatingcamera)
		{
			camera.gameObject.SetActive(value: false);
		}
		// Level 0 drives truck rather than a player entry, although player[0] is still moved to
		// the first spawn pose.
		if (lvl == 0)
		{
			gamelevel = 0;
			time = 120f;
			player[0].transform.position = positionarray[0].position;
			player[0].transform.rotation = positionarray[0].rotation;
			truck.gameObject.SetActive(value: true);
			levels[0].gameObject.SetActive(value: true);
			maincamera.GetComponent<Utiltiy.VehicleCamera>().target = truck.transform;
			maincanves.transform.GetChild(0).GetComponent<MapCanvasController>().playerTransform = truck.transform;
			levels[gamelevel].gameObject.SetActive(value: true);
			instructiontext.text = instruction[0];
		}
		// Levels 1–9 all follow this pattern with player[gameplay.count] placed at
		// positionarray[lvl]; for example, with lvl 4 and count 2, player[2] gets positionarray[4]
		// and time is set to 240.
		if (lvl == 1)
		{
			gamelevel = 1;
			time = 120f;
			player[gameplay.count].gameObject.SetActive(value: true);
			player[gameplay.count].transform.position = positionarray[1].position;
			player[gameplay.count].transform.rotation = positionarray[1].rotation;
			levels[1].gameObject.SetActive(value: true);
			truck.gameObject.SetActive(value: false);
			maincamera.GetComponent<Utiltiy.VehicleCamera>().target = player[gameplay.count].transform;
			maincanves.transform.GetChild(0).GetComponent<MapCanvasController>().playerTransform = player[gameplay.count].transform;
			levels[gamelevel].gameObject.SetActive(value: true);
			instructiontext.text = instruction[1];
		}
		if (lvl == 2)
		{
			gamelevel = 2;
			time = 100f;
			player[gameplay.count].gameObject.SetActive(value: true);
			player[gameplay.count].transform.position = positionarray[2].position;
			player[gameplay.count].transform.rotation = positionarray[2].rotation;
			levels[2].gameObject.SetActive(value: true);
			truck.gameObject.SetActive(value: false);
			maincamera.GetComponent<Utiltiy.VehicleCamera>().target = player[gameplay.count].transform;
			maincanves.transform.GetChild(0).GetComponent<MapCanvasController>().playerTransform = player[gameplay.count].transform;
			instructiontext.text = instruction[2];
		}
		if (lvl == 3)
		{
			gamelevel = 3;
			time = 200f;
			player[gameplay.count].gameObject.SetActive(value: true);
			player[gameplay.count].transform.position = positionarray[3].position;
			player[gameplay.count].transform.rotation = positionarray[3].rotation;
			levels[3].gameObject.SetActive(value: true);
			truck.gameObject.SetActive(value: false);
			maincamera.GetComponent<Utiltiy.VehicleCamera>().target = player[gameplay.count].transform;
			maincanves.transform.GetChild(0).GetComponent<MapCanvasController>().playerTransform = player[gameplay.count].transform;
			instructiontext.text = instruction[3];
			// Keeps only children 0 and 1 of the level root active; a root with five children ends
			// with children 2, 3 and 4 hidden.
			for (int k = 2; k < levels[gamelevel].transform.childCount; k++)
			{
				levels[gamelevel].transform.GetChild(k).gameObject.SetActive(value: false);
			}
		}
		if (lvl == 4)
		{
			gamelevel = 4;
			time = 240f;
			player[gameplay.count].gameObject.SetActive(value: true);
			player[gameplay.count].transform.position = positionarray[4].position;
			player[gameplay.count].transform.rotation = positionarray[4].rotation;
			truck.gameObject.SetActive(value: false);
			maincamera.GetComponent<Utiltiy.VehicleCamera>().target = player[gameplay.count].transform;
			maincanves.transform.GetChild(0).GetComponent<MapCanvasController>().playerTransform = player[gameplay.count].transform;
			levels[4].gameObject.SetActive(value: true);
			instructiontext.text = instruction[4];
			for (int k = 2; k < levels[gamelevel].transform.childCount; k++)
			{
				levels[gamelevel].transform.GetChild(k).gameObject.SetActive(value: false);
			}
		}
		if (lvl == 5)
		{
			gamelevel = 5;
			time = 240f;
			player[gameplay.count].gameObject.SetActive(value: true);
			player[gameplay.count].transform.position = positionarray[5].position;
			player[gameplay.count].transform.rotation = positionarray[5].rotation;
			truck.gameObject.SetActive(value: false);
			maincamera.GetComponent<Utiltiy.VehicleCamera>().target = player[gameplay.count].transform;
			maincanves.transform.GetChild(0).GetComponent<MapCanvasController>().playerTransform = player[gameplay.count].transform;
			levels[5].gameObject.SetActive(value: true);
			instructiontext.text = instruction[5];
			for (int k = 2; k < levels[gamelevel].transform.childCount; k++)
			{
				levels[gamelevel].transform.GetChild(k).gameObject.SetActive(value: false);
			}
		}
		if (lvl == 6)
		{
			gamelevel = 6;
			time = 240f;
			player[gameplay.count].gameObject.SetActive(value: true);
			player[gameplay.count].transform.position = positionarray[6].position;
			player[gameplay.count].transform.rotation = positionarray[6].rotation;
			truck.gameObject.SetActive(value: false);
			maincamera.GetComponent<Utiltiy.VehicleCamera>().target = player[gameplay.count].transform;
			maincanves.transform.GetChild(0).GetComponent<MapCanvasController>().playerTransform = player[gameplay.count].transform;
			levels[6].gameObject.SetActive(value: true);
			instructiontext.text = instruction[6];
			for (int k = 2; k < levels[gamelevel].transform.childCount; k++)
			{
				levels[gamelevel].transform.GetChild(k).gameObject.SetActive(value: false);
			}
		}
		if (lvl == 7)
		{
			gamelevel = 7;
			time = 120f;
			player[gameplay.count].gameObject.SetActive(value: true);
			player[gameplay.count].transform.position = positionarray[7].position;
			player[gameplay.count].transform.rotation = positionarray[7].rotation;
			truck.gameObject.SetActive(value: false);
			maincamera.GetComponent<Utiltiy.VehicleCamera>().target = player[gameplay.count].transform;
			maincanves.transform.GetChild(0).GetComponent<MapCanvasController>().playerTransform = player[gameplay.count].transform;
			levels[7].gameObject.SetActive(value: true);
			instructiontext.text = instruction[7];
			for (int k = 2; k < levels[gamelevel].transform.childCount; k++)
			{
				levels[gamelevel].transform.GetChild(k).gameObject.SetActive(value: false);
			}
		}
		if (lvl == 8)
		{
			gamelevel = 8;
			time = 220f;
			player[gameplay.count].gameObject.SetActive(value: true);
			player[gameplay.count].transform.position = positionarray[8].position;
			player[gameplay.count].transform.rotation = positionarray[8].rotation;
			instructiontext.text = instruction[8];
			truck.gameObject.SetActive(value: false);
			maincamera.GetComponent<Utiltiy.VehicleCamera>().target = player[gameplay.count].transform;
			maincanves.transform.GetChild(0).GetComponent<MapCanvasController>().playerTransform = player[gameplay.count].transform;
			levels[8].gameObject.SetActive(value: true);
			for (int k = 2; k < levels[gamelevel].transform.childCount; k++)
			{
				levels[gamelevel].transform.GetChild(k).gameObject.SetActive(value: false);
			}
		}
		if (lvl == 9)
		{
			gamelevel = 9;
			time = 240f;
			player[gameplay.count].gameObject.SetActive(value: true);
			player[gameplay.count].transform.position = positionarray[9].position;
			player[gameplay.count].transform.rotation = positionarray[9].rotation;
			truck.gameObject.SetActive(value: false);
			maincamera.GetComponent<Utiltiy.VehicleCamera>().target = player[gameplay.count].transform;
			maincanves.transform.GetChild(0).GetComponent<MapCanvasController>().playerTransform = player[gameplay.count].transform;
			levels[9].gameObject.SetActive(value: true);
			instructiontext.text = instruction[9];
			for (int k = 2; k < levels[gamelevel].transform.childCount; k++)
			{
				levels[gamelevel].transform.GetChild(k).gameObject.SetActive(value: false);
			}
		}
		// If lvl is outside 0–9, no branch matches and the scene is left with no level or vehicle
		// active.
		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd();
	}

	/// <summary>
	/// Each Add coroutine waits 1.5 s of scaled time, so the wait stalls for as long as
	/// Time.timeScale is 0.
	/// </summary>
	private IEnumerator Add1()
	{
		yield return new WaitForSeconds(1.5f);
		AdsObj.UnityWIthAPpLovin();
	}

	private IEnumerator Add2()
	{
		yield return new WaitForSeconds(1.5f);
		// Shows only on an Android device build, then loads the next ad right after showing.
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
		{
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
		}
	}

	private IEnumerator Add3()
	{
		yield return new WaitForSeconds(1.5f);
		fbads.ShowInterstitial();
	}

	private IEnumerator Add4()
	{
		yield return new WaitForSeconds(1.5f);
		AdsObj.ApplovinAd();
	}

	private IEnumerator Add5()
	{
		yield return new WaitForSeconds(1.5f);
		if (Application.platform == RuntimePlatform.Android && !Application.isEditor)
		{
			StartApp.StartAppWrapper.showAd();
			StartApp.StartAppWrapper.loadAd();
		}
	}

	/// <summary>
	/// Cutscene step. Each Translate is a single jump scaled by one frame's deltaTime, not a
	/// continuous move. After 7.9 s it restores the main camera and controls, then releases
	/// the constraints set by freez().
	/// </summary>
	private IEnumerator mark()
	{
		print("falsemarkeer");
		yield return new WaitForSeconds(0.1f);
		// The marker disappears 0.1 s after the cutscene starts, before anything moves.
		falsemarker.gameObject.SetActive(value: false);
		yield return new WaitForSeconds(0.4f);
		spehere.transform.Translate(0f, 0f, 6f * Time.deltaTime);
		spehere1.transform.Translate(0f, 0f, 6f * Time.deltaTime);
		yield return new WaitForSeconds(0.4f);
		pipes.transform.Translate(0f, -20f * Time.deltaTime, 0f);
		pipes1.transform.Translate(0f, -20f * Time.deltaTime, 0f);
		yield return new WaitForSeconds(7f);
		// The main camera and controls come back only after all the waits above have run in scaled
		// time.
		maincamera.gameObject.SetActive(value: true);
		scenecamera[3].gameObject.SetActive(value: false);
		scenecamera[2].gameObject.SetActive(value: false);
		rcccanves.enabled = true;
		// Releases only the vehicle at player[gameplay.count], the same one freez locks.
		player[gameplay.count].GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
	}

	private IEnumerator Wait()
	{
		// Opens the overlay fully opaque and then lowers alpha by 0.3 per second, which takes
		// about 3.3 s at timeScale 1; while timeScale is 0, deltaTime is 0 and the loop does not
		// progress.
		fade.gameObject.SetActive(value: true);
		CanvasGroup canvas = fade.GetComponent<CanvasGroup>();
		canvas.alpha = 0f;
		canvas.alpha = 1f;
		while (canvas.alpha > 0f)
		{
			canvas.alpha -= 0.3f * Time.deltaTime;
			yield return null;
		}
		fade.gameObject.SetActive(value: false);
		// After the fade, the stand is nudged twice, 0.3 s apart, each time by a distance scaled
		// by one frame's deltaTime.
		levelsplayerstand[0].transform.Translate(0f, 0f, -20f * Time.deltaTime);
		yield return new WaitForSeconds(0.3f);
		levelsplayerstand[0].transform.Translate(0f, 0f, -20f * Time.deltaTime);
	}

	private IEnumerator Scene3fade()
	{
		// Same fade as Wait at twice the rate, about 1.7 s from opaque to clear, without moving
		// the stand.
		fade.gameObject.SetActive(value: true);
		CanvasGroup canvas = fade.GetComponent<CanvasGroup>();
		canvas.alpha = 0f;
		canvas.alpha = 1f;
		while (canvas.alpha > 0f)
		{
			canvas.alpha -= 0.6f * Time.deltaTime;
			yield return null;
		}
		fade.gameObject.SetActive(value: false);
	}

	public void marking()
	{
		// Started by string name, so StopCoroutine("mark") can stop it; the same holds for scene3f
		// and calcortine.
		StartCoroutine("mark");
	}

	public void scene3f()
	{
		StartCoroutine("Scene3fade");
	}

	public void calcortine()
	{
		StartCoroutine("Wait");
	}

	public void freez()
	{
		// Locks every position and rotation axis of the current vehicle's Rigidbody for the
		// cutscene; mark sets the constraints back to None.
		player[gameplay.count].gameObject.GetComponent<Rigidbody>().constraints = (RigidbodyConstraints.FreezePositionY | RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ);
	}

	private void Update()
	{
		// GetKey is true on every frame the key is held, but Pausebutton does nothing while the
		// pause panel is already active, so holding the key pauses only once.
		if (Input.GetKey(KeyCode.Escape))
		{
			Pausebutton();
		}
		if (levelfail)
		{
			levelfail = false;
		}
		// The ad choice repeats every five levels: lvl 0 and 5 use Add1, 1 and 6 Add2, 2 and 7
		// Add3, 3 and 8 Add4, 4 and 9 Add5.
		if (lvl == 0 && levelup)
		{
			camerabutton.gameObject.SetActive(value: false);
			StartCoroutine(Add1());
			levelup = false;
		}
		if (lvl == 1 && levelup)
		{
			camerabutton.gameObject.SetActive(value: false);
			StartCoroutine(Add2());
			levelup = false;
		}
		if (lvl == 2 && levelup)
		{
			camerabutton.gameObject.SetActive(value: false);
			StartCoroutine(Add3());
			levelup = false;
		}
		if (lvl == 3 && levelup)
		{
			camerabutton.gameObject.SetActive(value: false);
			StartCoroutine(Add4());
			levelup = false;
		}
		if (lvl == 4 && levelup)
		{
			camerabutton.gameObject.SetActive(value: false);
			StartCoroutine(Add5());
			levelup = false;
		}
		if (lvl == 5 && levelup)
		{
			camerabutton.gameObject.SetActive(value: false);
			StartCoroutine(Add1());
			levelup = false;
		}
		if (lvl == 6 && levelup)
		{
			camerabutton.gameObject.SetActive(value: false);
			StartCoroutine(Add2());
			levelup = false;
		}
		if (lvl == 7 && levelup)
		{
			camerabutton.gameObject.SetActive(value: false);
			StartCoroutine(Add3());
			levelup = false;
		}
		if (lvl == 8 && levelup)
		{
			camerabutton.gameObject.SetActive(value: false);
			StartCoroutine(Add4());
			levelup = false;
		}
		if (lvl == 9 && levelup)
		{
			camerabutton.gameObject.SetActive(value: false);
			StartCoroutine(Add5());
			levelup = false;
		}
	}

	public void cam()
	{
		maincamera.gameObject.SetActive(value: true);
	}

	public void MainMenu()
	{
		// Disposes the other component's banner and shows an ad before loading the "MainMenue"
		// scene.
		Destroy.OnDestroy();
		AdsObj.ApplovinAd();
		Application.LoadLevel("MainMenue");
		ClickButtonSound();
	}

	public void Restart()
	{
		AdsObj.UnityWIthAPpLovin();
		Time.timeScale = 1f;
		// Reloads the current scene; timeScale is reset first because it is global and would stay
		// at 0 after a pause or fail panel.
		Application.LoadLevel(Application.loadedLevel);
		ClickButtonSound();
	}

	/// <summary>
	/// Reached through StartOk's 6-second Invoke on level 2; it pauses the game until Resume or
	/// Rateus closes the panel.
	/// </summary>
	public void RateUsPanel()
	{
		rateUspanel.gameObject.SetActive(value: true);
		Time.timeScale = 0f;
	}

	public void SuccessPanel()
	{
		// Completing level 2 or 5 for the first time sets the "car1" or "car2" flag to 1 and shows
		// the unlock panel; later completions show the success panel instead.
		if (level == 2)
		{
			if (PlayerPrefs.GetInt("car1") == 0)
			{
				PlayerPrefs.SetInt("car1", 1);
				unlockpanel.gameObject.SetActive(value: true);
				Time.timeScale = 0f;
			}
			else
			{
				successpanel.gameObject.SetActive(value: true);
			}
		}
		if (level == 5)
		{
			if (PlayerPrefs.GetInt("car2") == 0)
			{
				PlayerPrefs.SetInt("car2", 1);
				unlockpanel.gameObject.SetActive(value: true);
				Time.timeScale = 0f;
			}
			else
			{
				successpanel.gameObject.SetActive(value: true);
			}
		}
		// Levels other than 2 and 5 always get the success panel.
		if (lvl != 2 && lvl != 5)
		{
			successpanel.gameObject.SetActive(value: true);
		}
		rcccanves.enabled = false;
		pausebutton.gameObject.SetActive(value: false);
		fillbar.enabled = false;
		maincanves.transform.GetChild(0).gameObject.SetActive(value: false);
		// Adds 400 points and saves them, so a saved total of 1200 becomes 1600 under
		// "TotalScore".
		updatescore(400);
		PlayerPrefs.SetInt("TotalScore", score);
		PlayerPrefs.Save();
		// Freezes the game behind the panel; Success restores timeScale when the player continues.
		Time.timeScale = 0f;
	}

	public void FailedPanel()
	{
		rcccanves.enabled = false;
		failedpanel.gameObject.SetActive(value: true);
		pausebutton.gameObject.SetActive(value: false);
		camerabutton.gameObject.SetActive(value: false);
		// Pauses the game; only Restart or MainMenu leave this state.
		Time.timeScale = 0f;
	}

	public void InstructionWindow()
	{
		insrtuctionpanel.gameObject.SetActive(value: true);
	}

	public void Success()
	{
		// After the last level, index 9, the game moves to the "inappurchase" scene instead of
		// recording progress.
		if (lvl == 9)
		{
			Application.LoadLevel("inappurchase");
		}
		else
		{
			// Passes the key "level" and the current index to the CLProgress component on this
			// same GameObject, then loads the level selection scene.
			GetComponent<CLProgress>().updateLevel("level", lvl);
			Application.LoadLevel("CrazyLevelScene");
		}
		Time.timeScale = 1f;
		ClickButtonSound();
	}

	public void Pausebutton()
	{
		// The activeSelf guard makes repeated calls, from the key or the button, harmless while
		// already paused.
		if (!pausepanel.activeSelf)
		{
			pausebutton.gameObject.SetActive(value: false);
			camerabutton.gameObject.SetActive(value: false);
			pausepanel.SetActive(value: true);
			rcccanves.enabled = false;
			Time.timeScale = 0f;
			ClickButtonSound();
		}
	}

	public void Resume()
	{
		// Serves both the pause panel and the rate panel: it closes both and brings back the
		// controls and buttons.
		Time.timeScale = 1f;
		pausepanel.SetActive(value: false);
		rcccanves.enabled = true;
		pausebutton.gameObject.SetActive(value: true);
		camerabutton.gameObject.SetActive(value: true);
		rateUspanel.gameObject.SetActive(value: false);
		ClickButtonSound();
	}

	public void Temporary()
	{
		// Loads "Madlevel" without changing Time.timeScale.
		Application.LoadLevel("Madlevel");
	}

	public void Rateus()
	{
		rateUspanel.gameObject.SetActive(value: false);
		Time.timeScale = 1f;
		ClickButtonSound();
		// Opens the store page built from Constants.PACKAGE_NAME after unpausing the game.
		Application.OpenURL("market://details?id=" + Constants.PACKAGE_NAME);
	}

	public void StartOk()
	{
		// Called when the instruction panel is dismissed; it shows the controls and timer images
		// and marks the timer as started.
		AdsObj.CHartBoostint();
		rcccanves.enabled = true;
		pausebutton.gameObject.SetActive(value: true);
		camerabutton.gameObject.SetActive(value: true);
		insrtuctionpanel.gameObject.SetActive(value: false);
		timeimage.enabled = true;
		timeimg.enabled = true;
		timestart = true;
		ClickButtonSound();
		// Only level 2 schedules the rate panel, 6 s of scaled time after play begins.
		if (lvl == 2)
		{
			Invoke("RateUsPanel", 6f);
		}
	}

	public void ok()
	{
		// Closes showpanel and unpauses; this class never opens showpanel itself.
		showpanel.gameObject.SetActive(value: false);
		Time.timeScale = 1f;
	}

	public void ClickButtonSound()
	{
		// Requires an AudioSource on the same GameObject as this component.
		GetComponent<AudioSource>().PlayOneShot(buttonsound, 1f);
	}

	public void showscore()
	{
		scoretext.text = totalscore.ToString();
	}

	/// <summary>
	/// Adds scor to the running total and copies it into score, which is the value SuccessPanel
	/// saves.
	/// </summary>
	public void updatescore(int scor)
	{
		totalscore += scor;
		score = totalscore;
		scoretext.text = totalscore.ToString();
	}

	/// <summary>
	/// Cycles views with cameraview: 0 turns on the first extra camera and sets cameraview to 2, 2
	/// switches to the second and sets cameraview to 1, and 1 returns to the main camera and sets
	/// cameraview to 0.
	/// </summary>
	public void secondcamera()
	{
		// Level 0 cycles between the main camera and threecamera entries 0 and 1.
		if (lvl == 0)
		{
			if (cameraview == 1)
			{
				maincamera.gameObject.SetActive(value: true);
				threecamera[0].gameObject.SetActive(value: false);
				threecamera[1].gameObject.SetActive(value: false);
				cameraview = 0;
			}
			else if (cameraview == 0)
			{
				threecamera[0].gameObject.SetActive(value: true);
				threecamera[1].gameObject.SetActive(value: false);
				maincamera.gameObject.SetActive(value: false);
				cameraview = 2;
			}
			else if (cameraview == 2)
			{
				threecamera[1].gameObject.SetActive(value: true);
				threecamera[0].gameObject.SetActive(value: false);
				maincamera.gameObject.SetActive(value: false);
				cameraview = 1;
			}
		}
		else if (lvl == 1 || lvl == 2 || lvl == 3 || lvl == 4 || lvl == 5 || lvl == 6 || lvl == 7 || lvl == 8 || lvl == 9)
		{
			// Levels 1–9 choose a camera pair by gameplay.count: 0 uses entries 2 and 3, 1 uses 4
			// and 5, and 2 uses 6 and 7.
			if (gameplay.count == 0)
			{
				if (cameraview == 1)
				{
					maincamera.gameObject.SetActive(value: true);
					threecamera[2].gameObject.SetActive(value: false);
					threecamera[3].gameObject.SetActive(value: false);
					cameraview = 0;
				}
				else if (cameraview == 0)
				{
					threecamera[2].gameObject.SetActive(value: true);
					threecamera[3].gameObject.SetActive(value: false);
					maincamera.gameObject.SetActive(value: false);
					cameraview = 2;
				}
				else if (cameraview == 2)
				{
					threecamera[3].gameObject.SetActive(value: true);
					threecamera[2].gameObject.SetActive(value: false);
					maincamera.gameObject.SetActive(value: false);
					cameraview = 1;
				}
			}
			// These are separate ifs, but gameplay.count does not change here, so at most one
			// block runs. With count 1 and cameraview 0, successive presses turn on threecamera[4]
			// (view 2), then threecamera[5] (view 1), then the main camera (view 0).
			if (gameplay.count == 1)
			{
				if (cameraview == 1)
				{
					maincamera.gameObject.SetActive(value: true);
					threecamera[4].gameObject.SetActive(value: false);
					threecamera[5].gameObject.SetActive(value: false);
					cameraview = 0;
				}
				else if (cameraview == 0)
				{
					threecamera[4].gameObject.SetActive(value: true);
					threecamera[5].gameObject.SetActive(value: false);
					maincamera.gameObject.SetActive(value: false);
					cameraview = 2;
				}
				else if (cameraview == 2)
				{
					threecamera[5].gameObject.SetActive(value: true);
					threecamera[4].gameObject.SetActive(value: false);
					maincamera.gameObject.SetActive(value: false);
					cameraview = 1;
				}
			}
			if (gameplay.count == 2)
			{
				if (cameraview == 1)
				{
					maincamera.gameObject.SetActive(value: true);
					threecamera[6].gameObject.SetActive(value: false);
					threecamera[7].gameObject.SetActive(value: false);
					cameraview = 0;
				}
				else if (cameraview == 0)
				{
					threecamera[6].gameObject.SetActive(value: true);
					threecamera[7].gameObject.SetActive(value: false);
					maincamera.gameObject.SetActive(value: false);
					cameraview = 2;
				}
				else if (cameraview == 2)
				{
					threecamera[7].gameObject.SetActive(value: true);
					threecamera[6].gameObject.SetActive(value: false);
					maincamera.gameObject.SetActive(value: false);
					cameraview = 1;
				}
			}
		}
	}
}
