/*
 * Gives this object an elastic, ping-ponging stretch of its x and y scale. When Start's quick
 * 0.3-second tween completes, scaleeffect replaces it with a smaller, slower 0.8-second pulse.
 */
using UnityEngine;

public class jellyeffect : MonoBehaviour {

	// Use this for initialization
	void Start () {
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.55f, "y", 1.85f, "time", 0.3f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong, "oncomplete", "scaleeffect", "oncompletetarget", gameObject));	
	}

	void scaleeffect () {
		iTween.ScaleTo (gameObject, iTween.Hash ("x", 1.45f, "y", 1.75f, "time", 0.8f, "easetype", iTween.EaseType.easeOutElastic, "loopType", iTween.LoopType.pingPong));
	}
		// Update is called once per frame
	void Update () {
	
	}
}
