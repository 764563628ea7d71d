using UnityEngine;

// Sits on "tk2dCamera" and holds the car controls, each with an Image.
public class tk2dScript : MonoBehaviour {
	public GameObject right, left, race, brake, steering;
}
