/*
 * Runs the per-level countdown and the time-over sequence. OnEnable shows the current level's
 * object. Start resets shared game state, picks a time limit and spawn pose for the level, and
 * sets up ads. Update counts the clock down each frame and shows it as minutes and seconds. When
 * the clock runs out, it hides the controls and play screens, slides in the time-over screen,
 * pauses audio and shows an ad after a short delay.
 */
using UnityEngine;
using System.Collections;

public class controller : MonoBehaviour {
	public GameObject[] LEVEL_NUMBERS;
	public GameObject PLAYER;
	/// <summary>
	/// Remaining seconds on the level clock, as a float.
	/// </summary>
	float count;
	/// <summary>
	/// Static, so its value is shared across all instances; it must be true for the countdown to
	/// run.
	/// </summary>
	public static bool stop_timer;
	public tk2dTextMesh timer;
	/// <summary>
	/// Guards the time-over sequence so it runs only once.
	/// </summary>
	public bool stop;
	public GameObject time;
	public GameObject pauseBtn;
	public GameObject levelcomplete;
	public GameObject White_Car,Blue_Car;
	public GameObject Bike;
	public GameObject CameraRcc;
	public GameObject playscreen, play_hero;
	public GameObject[] player_cars;

	void OnEnable(){
		// Levels are numbered from 1, so level 3 turns on LEVEL_NUMBERS[2].
		LEVEL_NUMBERS [(prefs1.GetLevelNumberCURRENT () - 1)].SetActive (true);
	}
	void Start () {

		GameManager.Instance.firstTime = true;
		// This resets the GameManager's count field, which is separate from the local clock.
		GameManager.Instance.count = 0;
		GameManager.Instance.targetHit = 0;
		AudioListener.pause = false;
		stop = true;
		stop_timer = true;
		// For a level number outside 1 to 12, count stays 0, so the first Update ends the clock at
		// once.
		if (prefs1.GetLevelNumberCURRENT () == 1) {
			count = 180;
			positioning ("Player", new Vector3 (-3.3f, 212.91f, 783.6f), new Vector3 (0, -135.5656f, 0));

		}
		if (prefs1.GetLevelNumberCURRENT () == 2) {
			count = 180;
			positioning ("Player", new Vector3 (-33.25f, 212.91f, 793.35f), new Vector3 (0, -135.5656f, 0));

		}
		if (prefs1.GetLevelNumberCURRENT () == 3) {
			count = 100;
			positioning ("Player", new Vector3 (-56f, 212.91f, 263), new Vector3 (0, -135.5656f, 0));

		}
		if (prefs1.GetLevelNumberCURRENT () == 4) {
			count = 130;
			positioning ("Player", new Vector3 (-99.3f, 212.91f, 305.5f), new Vector3 (0, -135.5656f, 0));

		}
		if (prefs1.GetLevelNumberCURRENT () == 5) {
			count = 110;
			positioning ("Player", new Vector3 (-78.31f, 212.91f, 323.91f), new Vector3 (0, -135.5656f, 0));

		}
		if (prefs1.GetLevelNumberCURRENT () == 6) {
			count = 110;
			positioning ("Player", new Vector3 (-109.74f, 212.91f, 370.68f), new Vector3 (0, 155.9353f, 0));
		}
		if (prefs1.GetLevelNumberCURRENT () == 7) {
			count = 170;
			positioning ("Player", new Vector3 (-109.74f, 212.91f, 370.68f), new Vector3 (0, 155.9353f, 0));
		}
		if (prefs1.GetLevelNumberCURRENT () == 8) {
			count = 110;
			positioning ("Player", new Vector3 (-346, 212.91f, 729), new Vector3 (0, 155.9353f, 0));

		}
		if (prefs1.GetLevelNumberCURRENT () == 9) {
			count = 120;
			positioning ("Player", new Vector3 (-103, 212.91f, 209.2f), new Vector3 (0, 155.9353f, 0));

		}
		if (prefs1.GetLevelNumberCURRENT () == 10) {
			count = 280;
			positioning ("Player", new Vector3 (-103, 212.91f, 348.2f), new Vector3 (0, 177.93f, 0));
		}
		if (prefs1.GetLevelNumberCURRENT () == 11) {
			count = 340;
			positioning ("Player", new Vector3 (-103, 212.91f, 348.2f), new Vector3 (0, 177.93f, 0));
		}
		if (prefs1.GetLevelNumberCURRENT () == 12) {
			count = 110;
			positioning ("Player", new Vector3 (-346, 212.91f, 729), new Vector3 (0, 155.9353f, 0));
		}
		TsAdsManager.HideAdmob ();
		TsAdsManager.InitializeAdmobInterstitial ();
	}

	void Update () {
		// Landscape-left is forced again on every frame.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		if (stop_timer == true) {
			count -= Time.deltaTime;
			
			// For example, count 125.4 gives min 2 and sec 5, shown as "02:05".
			float min = Mathf.FloorToInt (count / 60);  
			float sec = Mathf.FloorToInt (count % 60);
			timer.text = string.Format ("{0:00}:{1:00}", min, sec);
			
			
			// The sequence starts below 1 rather than 0, so it fires while the display reads
			// 00:00.
			if (count < 1 && stop == true) {
				disable_carcontrols ();
				play_hero.SetActive (false);
				playscreen.SetActive (false);
				gameComplete.compl = false;
				GameOver.G_over = false;
				// The screen is found by name, so a GameObject called TimeOverScreen must be
				// active in the scene.
				iTween.MoveTo (GameObject.Find ("TimeOverScreen"), iTween.Hash ("x", 0f, "y", 1.9f, "time", 1f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
				AudioListener.pause = true;
				StartCoroutine (adWait ());
				// Later frames skip this block, and the clock stops at 00:00.
				stop = false;
				stop_timer = false;
			}
		}
	}

	public void positioning(string name, Vector3 pos, Vector3 rot){
		// Each call looks the object up by name, so exactly that name must exist and be active.
		GameObject.Find (name).transform.localPosition = new Vector3 (pos.x, pos.y, pos.z);
		GameObject.Find (name).transform.eulerAngles = new Vector3 (rot.x, rot.y, rot.z);
	}

	IEnumerator adWait() {
		// WaitForSeconds uses scaled time, so this delay stretches if Time.timeScale is lowered.
		yield return new WaitForSeconds(1.6f);
		TsAdsManager.ShowUnityAd();
	}

	public void onNextlevel() {
		// The time scale is reset to 1 before scene build index 1 is loaded.
		Time.timeScale = 1;
		Application.LoadLevel (1);
	}

	void disable_carcontrols(){
		// Setting alpha to 0 makes each of the five control images invisible. Their colour is
		// unchanged.
		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().right.GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 0f);
		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().left.GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 0f);
		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().race.GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 0f);
		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().brake.GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 0f);
		GameObject.Find ("tk2dCamera").GetComponent<tk2dScript>().steering.GetComponent<UnityEngine.UI.Image> ().color = new Color (1, 1, 1, 0f);
	}
}
