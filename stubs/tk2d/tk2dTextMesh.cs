// Stand-in for tk2d (the 2D toolkit plug-in): tk2dTextMesh, a text shown in the world. Nothing is drawn.
using UnityEngine;

public class tk2dTextMesh : MonoBehaviour
{
	string mText = "";
	public string text { get => mText; set => mText = value ?? ""; }
}
