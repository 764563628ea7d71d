/*
 * Drives level scenes through Program.Do with MenuTests.Run and checks the clock, time over, next
 * level, target hits, the pause button's pulse and the belt's scroll. Each test starts a fresh
 * scene with a level command, but static flags, GameManager.Instance fields and Time.time carry
 * over, so tests set the flags they depend on first. Time.time is never reset, which is why
 * time-based checks compare against its current value.
 */
using System.Text.RegularExpressions;
using SWS;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MenuTests;

public class LevelTests {
	static string Timer {
		get { return GameObject.Find ("timer").GetComponent<tk2dTextMesh> ().text; }
	}

	// Finds inactive objects too.
	static GameObject Any (string name) {
		return GameObject.all.Find (o => o.name == name);
	}

	[Fact]
	public void LevelStartsWithItsObjectPlayerClockAndAds () {
		// Set to 3 first so the last assertion proves the level start resets the count.
		GameManager.Instance.targetHit = 3;
		string output = Run ("level 3");
		Assert.NotNull (GameObject.Find ("level3"));
		Assert.Null (GameObject.Find ("level1"));
		Assert.Equal (new Vector3 (-56, 212.91f, 263), At ("Player"));
		Assert.Equal (new Vector3 (0, -135.5656f, 0), GameObject.Find ("Player").transform.eulerAngles);
		// 100 s less the first frame.
		Assert.Equal ("01:39", Timer);
		Assert.Contains ("ads: banner ad hidden", output);
		Assert.Contains ("ads: interstitial ad set up", output);
		Assert.Equal (0, GameManager.Instance.targetHit);
	}

	[Fact]
	public void ClockShowsMinutesAndSeconds () {
		// Level 10 has 280 s: 125.4 s are left.
		Run ("level 10", "wait 154.58");
		// One start frame plus round(154.58 / 0.02) = 7729 wait frames make 7730 frames, 154.6 s;
		// 280 less that is 125.4 s, shown as 02:05.
		Assert.Equal ("02:05", Timer);
	}

	[Fact]
	public void TimeOverRunsOnceAndTheVideoAdFollows () {
		gameComplete.compl = true;
		GameOver.G_over = true;
		// The clock drops below 1 at about 99 s.
		Run ("level 3", "wait 99.5");
		// The start frame plus 4975 wait frames is 99.52 s; the clock reads 00:00 and the flags
		// set above are cleared.
		Assert.Equal ("00:00", Timer);
		Assert.All (new [] { "right", "left", "race", "brake", "steering" }, name => Assert.Equal (0, GameObject.Find (name).GetComponent<Image> ().color.a));
		Assert.Null (GameObject.Find ("playscreen"));
		Assert.Null (GameObject.Find ("play_hero"));
		Assert.True (AudioListener.pause);
		Assert.False (gameComplete.compl);
		Assert.False (GameOver.G_over);
		Assert.DoesNotContain ("video ad", Run ("wait 1.05"));
		Assert.Equal (new Vector3 (0, 1.9f, 0), At ("TimeOverScreen"));
		// Exactly one video ad line across the later waits, so time over does not repeat.
		Assert.Single (Regex.Matches (Run ("wait 0.1", "wait 5"), "video ad"));
		Assert.Equal ("00:00", Timer);
	}

	[Fact]
	public void NextLevelRestoresTimeAndAsksForBuildIndex1 () {
		Run ("level 1");
		// Time stopped as a pause would; tapping onNextlevel must restore 1 and ask for build
		// index 1, not a name.
		Time.timeScale = 0;
		Run ("tap onNextlevel");
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (1, Application.levelAsked);
	}

	[Fact]
	public void DestroyedTargetsFinishLevel5AtTheSecondAfterTheWait () {
		gameComplete.compl = false;
		Run ("level 5", "hit 1 bullet 5 25");
		Assert.Equal (1, GameManager.Instance.targetHit);
		Assert.NotNull (GameObject.Find ("fire1"));
		Assert.NotNull (GameObject.Find ("plane1"));
		Assert.False (GameObject.Find ("splinecar1").GetComponent<splineMove> ().moving);
		Run ("hit 2 lavaFlow 5 25", "wait 5.9");
		Assert.False (gameComplete.compl);
		Assert.True (Any ("car1").activeSelf);
		Run ("wait 0.2");
		Assert.True (gameComplete.compl);
		Assert.False (Any ("car1").activeSelf);
		Assert.Equal (new Vector3 (0, -2.3f, 0), Any ("car1").transform.localPosition);
		Assert.Equal (new Vector3 (114.5f, 1, 277.8f), Any ("plane1").transform.localScale);
	}

	[Fact]
	public void OnlyNearLavaOrBulletHitsCountAndOnlyThe25thDestroys () {
		// Bullets 7.9 away and rock hits never count, and 24 near bullet hits fall one short; the
		// single lavaFlow hit is the 25th and counts target1, after which more hits add nothing.
		Run ("level 5", "hit 1 bullet 7.9 30", "hit 1 rock 5 30", "hit 1 bullet 7.8 24");
		Assert.Equal (0, GameManager.Instance.targetHit);
		Assert.Null (GameObject.Find ("fire1"));
		Run ("hit 1 lavaFlow 5");
		Assert.Equal (1, GameManager.Instance.targetHit);
		Run ("hit 1 bullet 5");
		Assert.Equal (1, GameManager.Instance.targetHit);
	}

	[Fact]
	public void LevelWithoutACountNeverFinishes () {
		gameComplete.compl = false;
		// All seven targets are hit, yet level 8 never completes.
		Run ("level 8");
		for (int i = 1; i <= 7; i++)
			Run ("hit " + i + " bullet 5 25");
		Run ("wait 7");
		Assert.Equal (7, GameManager.Instance.targetHit);
		Assert.False (gameComplete.compl);
	}

	static void AssertScaleNear (float x, float y) {
		Assert.True (Vector3.Distance (new Vector3 (x, y, 1), GameObject.Find ("pauseBtn").transform.localScale) < 0.01f);
	}

	// Each run ends close to where it goes: the first pulse's end, then the smaller pulse's two ends.
	[Fact]
	public void JellyPulseGoesOnToTheSmallerSlowerPulse () {
		Run ("level 1", "wait 0.3");
		AssertScaleNear (1.55f, 1.85f);
		Run ("wait 0.8");
		AssertScaleNear (1.45f, 1.75f);
		Run ("wait 0.8");
		AssertScaleNear (1.55f, 1.85f);
		Run ("wait 0.8");
		AssertScaleNear (1.45f, 1.75f);
	}

	[Fact]
	public void BeltScrollsWithConvairAndNotWhileHidden () {
		GameManager.Instance.convair = true;
		Run ("level 1", "wait 1");
		Renderer belt = GameObject.Find ("belt").GetComponent<Renderer> ();
		// Compared against Time.time, which runs on across tests; convair true scrolls the offset
		// negative, false positive, and a disabled renderer freezes it.
		Assert.Equal (-Time.time * 0.5f, belt.material.offsets ["_MainTex"].x);
		GameManager.Instance.convair = false;
		Run ("wait 0.02");
		Assert.Equal (Time.time * 0.5f, belt.material.offsets ["_MainTex"].x);
		float shown = belt.material.offsets ["_MainTex"].x;
		belt.enabled = false;
		Run ("wait 1");
		Assert.Equal (shown, belt.material.offsets ["_MainTex"].x);
		// Restores the shared flag for later tests.
		GameManager.Instance.convair = true;
	}
}
