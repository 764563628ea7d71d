// Stand-in for tk2dTextMesh, 2D Toolkit's text renderer: it holds the text and draws nothing.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour {
	public string text;
}
