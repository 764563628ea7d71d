/*
 * Moves this object's car off its spline once it has taken enough close-range hits. Update keeps
 * the distance to Player current, and OnCollisionEnter counts lavaFlow or bullet contacts that
 * land within 7.8 units. On the 25th counted hit it records a target hit, starts the fire and
 * plane effects, sinks the car and stops its splineMove. After six seconds it checks whether the
 * current level's required hit total has been reached, then hides the car.
 */
using UnityEngine;
using System.Collections;
using SWS;

public class SplineDetect : MonoBehaviour {
	public GameObject Player;
	public GameObject fire;
	public GameObject plane;
	public GameObject car;
	public GameObject splinecar;
	/// <summary>
	/// Set in Update, so a collision reads the distance from the latest frame.
	/// </summary>
	float distance;
	int lavaBullet;
	// Use this for initialization
	void Start () {
		lavaBullet = 0;
	}
	
	// Update is called once per frame
	void Update () {
		distance = Vector3.Distance (this.gameObject.transform.position, Player.transform.position);
	}

	/// <summary>
	/// Returning IEnumerator makes Unity run this as a coroutine, which allows the six-second wait
	/// below.
	/// </summary>
	IEnumerator OnCollisionEnter(Collision other)
	{
		if (other.transform.tag == "lavaFlow" || other.transform.tag == "bullet") {
			if (distance <= 7.8f) {
				lavaBullet++;
				print (lavaBullet);
				// An equality test means the effect runs once; hits 26 and later pass through
				// without effect.
				if (lavaBullet == 25) {
					GameManager.Instance.targetHit++;
					fire.SetActive (true);
					plane.SetActive (true);
					iTween.MoveTo (car, iTween.Hash ("y", -2.3f, "speed", 0.4f, "islocal", true, "easetype", iTween.EaseType.linear));
					iTween.ScaleTo (plane, iTween.Hash ("x", 114.5f, "z", 277.8f, "speed", 70f, "islocal", true, "easetype", iTween.EaseType.linear));
					splinecar.GetComponent<splineMove> ().Stop ();
					yield return new WaitForSeconds (6f);
				
			
					// Each level has its own target count, e.g. level 5 completes at 2 hits and
					// level 11 at 7; targetHit is read after the wait.
					if (prefs1.GetLevelNumberCURRENT () == 5 && GameManager.Instance.targetHit == 2) {
					
						gameComplete.compl = true;
					}	
					if (prefs1.GetLevelNumberCURRENT () == 6 && GameManager.Instance.targetHit == 4) {
					
						gameComplete.compl = true;
					}	
					if (prefs1.GetLevelNumberCURRENT () == 7 && GameManager.Instance.targetHit == 6) {
			
						gameComplete.compl = true;
					}
					if (prefs1.GetLevelNumberCURRENT () == 9 && GameManager.Instance.targetHit == 3) {
				
						gameComplete.compl = true;
					}	
					if (prefs1.GetLevelNumberCURRENT () == 10 && GameManager.Instance.targetHit == 5) {
					
						gameComplete.compl = true;
					}	
					if (prefs1.GetLevelNumberCURRENT () == 11 && GameManager.Instance.targetHit == 7) {
						
						gameComplete.compl = true;
					}
					car.SetActive (false);
				}
			}
		}
	}
}
