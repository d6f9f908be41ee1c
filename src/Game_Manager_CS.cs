/*
 * Runs the in-level flow: it switches between play, pause, level-complete, level-failed, revive
 * and in-app panels, setting Time.timeScale and the IS_PAUSED preference for each, and drives
 * async scene loads with a percentage label. Each frame it also resolves objects found by tag once
 * they appear, handles Escape, drains or refills the shoot bar as the fire button is held or
 * released, and shows the rocket button only while the stored RocketRemain count is above zero. UI
 * buttons call its public methods, and state shared across scenes goes through PlayerPrefs.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Game_Manager_CS : MonoBehaviour
{
	public GameObject player;
	public int shootCount = 0;
	public int totalShoots = 5;
	public GameObject shootSlider;
	/// <summary>
	/// Set and cleared by OnShootBtnDown and OnShootBtnUp; Update fires every frame while it is
	/// true.
	/// </summary>
	public bool shooting = false;
	public WeaponController wController;
	public PlayerCarAI_CS pCarAiCS;
	public GameObject rocketBTN;
	
	public GameObject PlayScreenObjects;
	public GameObject PauseScreenObjects;
	public GameObject LevelCompleteObjects;
	public GameObject LevelFailedObjects;
	public GameObject ReviveObjects;
	public GameObject InAppObjects;

	public GameObject explosion;
	public GameObject[] opponents;
	public int minDistIndex;
	public Transform[] bulletToLook;
	public GameObject vehicle1;
	public GameObject boostParticlesR;
	public GameObject boostParticlesL;
	public GameObject boostParticlesRed;


	/// <summary>
	/// After any Show method exactly one of these flags is true; Update's Escape handling reads
	/// them to decide which panel comes next.
	/// </summary>
	public bool Play_Screen;
	public bool Pause_Screen;
	public bool Level_Complete_Screen;
	public bool Level_Failed_Screen;
	public bool Revive_Screen;
	public bool In_App_Screen;

	/// <summary>
	/// Non-null only while a load started by LoadLevelAsyn is tracked; Update clears it once the
	/// load reports done.
	/// </summary>
	private AsyncOperation loading_obj;
	public Text LoadingText;
	public GameObject LoadingObjects;

	
	void Awake ()
	{
	}
	
	// Use this for initialization
	void Start ()
	{
		boostParticlesRed.SetActive(false);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		
				ShowPlayScreenObjects();
	
				PlayerPrefs.SetInt ("CURRENT_CASH", 0); 


		rocketBTN = GameObject.FindGameObjectWithTag ("RocketLauncher");
	}


	void Update()
	{
		// Each of these lookups runs every frame until its target is found, so objects spawned
		// after Start are picked up later; the player must have a parent carrying PlayerCarAI_CS.
		if (!pCarAiCS) {
						pCarAiCS = player.transform.parent.gameObject.GetComponent<PlayerCarAI_CS> ();
				}


		if(!rocketBTN)
		{

			rocketBTN=GameObject.FindGameObjectWithTag("RocketLauncher");

		}

		if (!wController) {
		
			
			GameObject headPart = GameObject.FindGameObjectWithTag ("HeadPart");
			if (headPart)
				wController = headPart.GetComponent<WeaponController> ();
					}
		
		
	
		// Found boost particle objects are switched off at once so they stay hidden until
		// something else enables them.
		if (!boostParticlesR) {
			boostParticlesR = GameObject.FindGameObjectWithTag ("BoostPartclesR");
			if (boostParticlesR)
				boostParticlesR.SetActive (false);
				}
		
		if (!boostParticlesL) {
			boostParticlesL = GameObject.FindGameObjectWithTag ("BoostPartclesL");
			if (boostParticlesL)
				boostParticlesL.SetActive (false);
				}

		// Escape toggles play and pause and closes the in-app panel; on the other screens it does
		// nothing.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			if (Play_Screen)
			{
				ShowPauseScreenObjects();
			}
			else if (Pause_Screen)
			{
				ShowPlayScreenObjects();
			}
			else if (In_App_Screen)
			{
				ShowPlayScreenObjects();
			}
		}
		
		
		if (loading_obj != null)
		{
			if (!loading_obj.isDone)
			{
				// Progress is a 0 to 1 fraction, so 0.45 shows as 45%.
				LoadingText.text = "" + (int)(loading_obj.progress * 100) + "%";
			}
			else
			{
				loading_obj = null;
			}
		}
		
		// While the fire button is held and the gun is found, it fires every frame and drains the
		// fill bar by 0.3 per second, so a full bar lasts about 3.3 seconds of game time. Empty
		// disables the button.
		if(shooting && wController)
		{
			// Weapon index 0 is selected before each shot; LaunchRocket selects index 1 instead.
			wController.CurrentWeapon=0;
			if (shootSlider.GetComponent<Image> ().fillAmount > 0f) {
				Shoot();
				shootSlider.GetComponent<Image> ().fillAmount -= 0.3f * Time.deltaTime;
			}
			else
			{
				// Only the Button component is disabled, so the shoot control stays visible but
				// stops reacting until Reload sees the bar full again.
				shootSlider.transform.parent.gameObject.GetComponent<Button>().enabled=false;
			}
		}
		else
		{
			// Otherwise starts a new coroutine every frame, so many overlapping
			// refills run at once.
			StartCoroutine(Reload());
		}


		//-=-=-=- ROCKET -=-=-=-

		if (  PlayerPrefs.GetInt("RocketRemain")<=0 ) {
				rocketBTN.SetActive (false);
				
			}
		else 
		{
			
			rocketBTN.SetActive (true);
		}

	}
	
	/// <summary>
	/// Waits half a second, then adds 0.15 times that frame's deltaTime; at 0.02 s per frame that
	/// is 0.003 per coroutine. Image clamps fillAmount to 0..1, so the re-enable test at 1 is
	/// reached as an exact full bar.
	/// </summary>
	IEnumerator Reload()
	{
		yield return new WaitForSeconds(0.5f);
		shootSlider.GetComponent<Image> ().fillAmount += 0.15f * Time.deltaTime;
		
		if(shootSlider.GetComponent<Image> ().fillAmount>= 1f)
		{
			shootSlider.transform.parent.gameObject.GetComponent<Button>().enabled=true;
		}
	}	


	/// <summary>
	/// Sets the rocket stock per level: 5 on Level1, 1 on Level2 and Level3; other scenes keep
	/// whatever count is already stored.
	/// </summary>
	public void RocketManager()
	{
		
		if (Application.loadedLevelName == "Level1") {
			
			PlayerPrefs.SetInt ("RocketRemain", 5);
		} else if (Application.loadedLevelName == "Level2") {
			
			PlayerPrefs.SetInt ("RocketRemain", 1);
		} else if (Application.loadedLevelName == "Level3") {
			
			PlayerPrefs.SetInt ("RocketRemain", 1);
		}
		
	
	}


	public void ShowPlayScreenObjects()
	{
		// Resumes at full speed unless SLOW_EFFECT is on without MOTION_BLUR, which resumes at
		// half speed.
		if (PlayerPrefs.GetInt("MOTION_BLUR") == 1)
		{
			Time.timeScale = 1f;
		}
		else if (PlayerPrefs.GetInt("SLOW_EFFECT") == 1)
		{
			Time.timeScale = 0.5f;
		}
		else
		{
			Time.timeScale = 1f;
		}
		
		PlayerPrefs.SetInt("IS_PAUSED", 0);

		Play_Screen = true;
		Pause_Screen = false;
		Level_Complete_Screen = false;
		Level_Failed_Screen = false;
		Revive_Screen = false;
		In_App_Screen = false;
		
		
		PlayScreenObjects.SetActive(true);
		PauseScreenObjects.SetActive(false);
		LevelCompleteObjects.SetActive(false);
		LevelFailedObjects.SetActive(false);
		ReviveObjects.SetActive(false);
		InAppObjects.SetActive(false);
	}
	
	public void ShowPauseScreenObjects()
	{

		ADManager._instance.showInsert();
		// Pausing freezes scaled time, so WaitForSeconds coroutines and Invoke timers stop until
		// play resumes.
		Time.timeScale = 0;


		PlayerPrefs.SetInt("IS_PAUSED", 1);

		Play_Screen = false;
		Pause_Screen = true;
		Level_Complete_Screen = false;
		Level_Failed_Screen = false;
		Revive_Screen = false;
		In_App_Screen = false;
		
		
		PlayScreenObjects.SetActive(false);
		PauseScreenObjects.SetActive(true);
		LevelCompleteObjects.SetActive(false);
		LevelFailedObjects.SetActive(false);
		ReviveObjects.SetActive(false);
		InAppObjects.SetActive(false);

	}
	

	void time0()
	{
		Time.timeScale=0;
	}
	
	public void ShowLevelCompleteObjects()
	{
		ADManager._instance.showInsert();
		// Time keeps running at normal speed for 5 seconds, then time0 freezes it; the delay
		// counts in scaled time.
		Time.timeScale = 1;
		Invoke ("time0", 5);

		PlayerPrefs.SetInt("IS_PAUSED", 1);

		Play_Screen = false;
		Pause_Screen = false;
		Level_Complete_Screen = true;
		Level_Failed_Screen = false;
		Revive_Screen = false;
		In_App_Screen = false;
		
		
		PlayScreenObjects.SetActive(false);
		PauseScreenObjects.SetActive(false);
		LevelCompleteObjects.SetActive(true);
		LevelFailedObjects.SetActive(false);
		ReviveObjects.SetActive(false);
		InAppObjects.SetActive(false);


		// Writes 1 to the flag for the level after the one just finished; Level5 and other scenes
		// write nothing.
		if (Application.loadedLevelName == "Level1") {
			
			PlayerPrefs.SetInt("IS_LEVEL2_LOCKED", 1);
		} else if (Application.loadedLevelName == "Level2") {
			
			PlayerPrefs.SetInt("IS_LEVEL3_LOCKED", 1);
		} else if (Application.loadedLevelName == "Level3") {
			
			PlayerPrefs.SetInt ("IS_LEVEL4_LOCKED", 1);
		} else if (Application.loadedLevelName == "Level4") {
			
			PlayerPrefs.SetInt ("IS_LEVEL5_LOCKED", 1);
		}
	}
	
	public void ShowLevelFailedObjects()
	{
		ADManager._instance.showInsert();
		Level_Failed_Screen=true;
		Time.timeScale = 1;
		Invoke ("time0", 5);
		
		PlayerPrefs.SetInt("IS_PAUSED", 1);
		
		Play_Screen = false;
		Pause_Screen = false;
		Level_Complete_Screen = false;
		Revive_Screen = false;
		In_App_Screen = false;
		
		PlayScreenObjects.SetActive(false);
		PauseScreenObjects.SetActive(false);
		LevelCompleteObjects.SetActive(false);
		LevelFailedObjects.SetActive(true);
		ReviveObjects.SetActive(false);
		InAppObjects.SetActive(false);
	}
	
	public void ShowReviveObjects()
	{

		Time.timeScale = 0;


		PlayerPrefs.SetInt("IS_PAUSED", 1);

		Play_Screen = false;
		Pause_Screen = false;
		Level_Complete_Screen = false;
		Level_Failed_Screen = false;
		Revive_Screen = true;
		In_App_Screen = false;
		
		
		PlayScreenObjects.SetActive(false);
		PauseScreenObjects.SetActive(false);
		LevelCompleteObjects.SetActive(false);
		LevelFailedObjects.SetActive(false);
		ReviveObjects.SetActive(true);
		InAppObjects.SetActive(false);
	}
	
	public void OpenInAppInGamePlay()
	{
		// Opens only when all four preferences are 0; PlayerPrefs.GetInt returns 0 for a missing
		// key, so unset flags count as off.
		if (PlayerPrefs.GetInt("Playing_Start_Up_Animation") == 0 && PlayerPrefs.GetInt("MOTION_BLUR") == 0 && PlayerPrefs.GetInt("SLOW_EFFECT") == 0 && PlayerPrefs.GetInt("IS_PAUSED") == 0)
		{
			ShowInAppObjects();
		}
	}

	public void ShowInAppObjects()
	{
		Time.timeScale = 0;
		PlayerPrefs.SetInt("IS_PAUSED", 1);

		Play_Screen = false;
		Pause_Screen = false;
		Level_Complete_Screen = false;
		Level_Failed_Screen = false;
		Revive_Screen = false;
		In_App_Screen = true;
		
		
		PlayScreenObjects.SetActive(false);
		PauseScreenObjects.SetActive(false);
		LevelCompleteObjects.SetActive(false);
		LevelFailedObjects.SetActive(false);
		ReviveObjects.SetActive(false);
		InAppObjects.SetActive(true);
	}
	
	public void LoadLevelAsyn(string name)
	{
		
		loading_obj = Application.LoadLevelAsync(name);
		LoadingObjects.active = true;
		
		
	}
	
	public void LoadLevelSelectionScene()
	{
		LoadLevelAsyn("Menu");
	}
	
	public void LoadMenuScene()
	{
		LoadLevelAsyn("Menu");
	}

	public void LoadLevel1()
	{
		LoadLevelAsyn("Level1");
	}

	public void LoadLevel2()
	{
		LoadLevelAsyn("Level2");
	}

	public void LoadLevel3()
	{
		LoadLevelAsyn("Level3");
	}

	public void LoadLevel4()
	{
		LoadLevelAsyn("Level4");
	}

	public void LoadLevel5()
	{
		LoadLevelAsyn("Level5");
	}

	/// <summary>
	/// Assumes wController is set; both callers here check it first.
	/// </summary>
	public void Shoot()
	{
		wController.LaunchWeapon ();
	}

	public void OnShootBtnDown()
	{
		shooting = true;
	}
	
	public void OnShootBtnUp()
	{
		shooting = false;
	}

	public void LaunchRocket()
	{
		if (wController) {
			
			// Decrements the stored count without going below zero: 3 becomes 2, while 1 becomes
			// 0.
			if (PlayerPrefs.GetInt("RocketRemain")-1>0 ) {
				PlayerPrefs.SetInt("RocketRemain",PlayerPrefs.GetInt("RocketRemain")-1); 
			}
			else
			{
				PlayerPrefs.SetInt("RocketRemain",0); 
				
			}
			wController.CurrentWeapon=1;
			Shoot();
		}

	}


}
