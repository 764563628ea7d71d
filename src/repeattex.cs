/*
 * Scrolls this renderer's main texture sideways. The direction follows GameManager.convair:
 * forward when it is false, reversed when it is true.
 */
using UnityEngine;

public class repeattex : MonoBehaviour {
	public float scrollSpeed;
	public float offset;
	public Renderer rend;
	// Use this for initialization
	void Start () {
		rend = GetComponent<Renderer>();
	}
	
	// Update is called once per frame
	void Update () {
		// The offset comes from elapsed game time, not a running sum; for example, scrollSpeed 0.5
		// at 4 seconds gives an offset of 2.
		offset = Time.time * scrollSpeed;
		if (rend.enabled == true) {
			if (GameManager.Instance.convair == false) {
				rend.material.SetTextureOffset ("_MainTex", new Vector2 (offset, 0));
			} else {
				rend.material.SetTextureOffset ("_MainTex", new Vector2 (-offset, 0));
			}
		}
	}
}
