/*
 * Runs a main menu scene. Start slides the Logo, Play and Rateus objects into place with iTween
 * and, when GameManager reports a first run, sets up interstitial ads. Each frame, Update forces
 * landscape orientation; while Escape is held it slides Play and Rateus aside, brings ExitScreen
 * in and clears the static tick flag, and exitBtn does the same with larger offsets. noBtn undoes
 * this by setting tick and replaying the Start tweens. The other handlers quit, load level
 * selection or call the rating routine, and none is called from within this class.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Mainmenu : MonoBehaviour {
    public GameObject play;
    public GameObject rateUs;
    /// <summary>
    /// Shared static flag, set true by Start and noBtn and cleared by setting_false when the exit
    /// screen is brought in.
    /// </summary>
    public static bool tick;

    void Start () {
        tick = true;
		AudioListener.pause = false;
		print ("main ma aya");
		iTween.MoveTo(GameObject.Find("Logo"),iTween.Hash("x",0.1f,"y", 0.6f,"time", 2f,"delay",1f, "islocal",true, "easetype", iTween.EaseType.spring));
		// The ping-pong loop keeps Play pulsing between its current scale and 1.1 with no end.
		iTween.ScaleTo(GameObject.Find("Play"),iTween.Hash("x",1.1f,"y",1.1f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong));
		iTween.MoveTo(GameObject.Find("Play"),iTween.Hash("x",2.3f,"y", -1.74f,"time", 2f,"delay",1f, "islocal",true, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("Rateus"),iTween.Hash("x",-2.09f,"y", -1.74f,"time", 1f,"delay",1f, "islocal",true, "easetype", iTween.EaseType.spring));


		// Ads are set up only when firstTime is true, and nothing in this class changes that flag.
		if (GameManager.Instance.firstTime) {
			TsAdsManager.InitializeAdmobInterstitial();
		}
	}
	void Update(){  
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		// GetKey is true on every frame the key is held, so these tweens restart each such frame,
		// not once per press.
		if (Input.GetKey (KeyCode.Escape)) {
			iTween.MoveTo(GameObject.Find("Play"),iTween.Hash("x",6.62f,"y", -1.74f,"time", 2f,"delay",1f, "islocal",true, "easetype", iTween.EaseType.spring));
			iTween.MoveTo(GameObject.Find("Rateus"),iTween.Hash("x",-6.66f,"y", -1.74f,"time", 1f,"delay",1f, "islocal",true, "easetype", iTween.EaseType.spring));
			iTween.MoveTo(GameObject.Find("ExitScreen"),iTween.Hash("x",-0.99f,"y",0.84f,"time", 1f,"delay",0.1f, "islocal",true, "easetype", iTween.EaseType.easeOutBack));
			setting_false ();
		}     
	}
	void playBtn () {
		Application.LoadLevel ("1_levelselection");
	}
	void noBtn () {
		tick = true;
		iTween.ScaleTo(GameObject.Find("Play"),iTween.Hash("x",1.1f,"y",1.1f,"time",0.5f,"easetype",iTween.EaseType.easeOutElastic,"loopType",iTween.LoopType.pingPong));
		iTween.MoveTo(GameObject.Find("Play"),iTween.Hash("x",2.3f,"y", -1.74f,"time", 2f,"delay",1f, "islocal",true, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("Rateus"),iTween.Hash("x",-2.09f,"y", -1.74f,"time", 1f,"delay",1f, "islocal",true, "easetype", iTween.EaseType.spring));
		iTween.MoveTo(GameObject.Find("ExitScreen"),iTween.Hash("x",-0.99f,"y",23.2f,"time", 1f,"delay",0.1f, "islocal",true, "easetype", iTween.EaseType.easeOutBack));
	}
	void setting_false() {
		if (tick) {
			tick = false;
		}
	}
	void yesbtn () {
		Application.Quit ();
	}
	void rateus () {
		TsAdsManager.RateUs();
	}
	void exitBtn () {
        iTween.MoveTo(GameObject.Find("Play"), iTween.Hash("x", 14.51f, "y", -3.61f, "time", 2f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(GameObject.Find("Rateus"), iTween.Hash("x", -13.99f, "y", -3.61f, "time", 1f, "delay", 1f, "islocal", true, "easetype", iTween.EaseType.spring));
        iTween.MoveTo(GameObject.Find("ExitScreen"), iTween.Hash("x", -0.99f, "y", 0.84f, "time", 1f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.easeOutBack));
        setting_false ();
	}
}
