using UnityEngine;

/// <summary>
/// Empty behaviour; it only gives the object a script type.
/// </summary>
public class MainMenuButton : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
	}

	// Update is called once per frame
	void Update ()
	{
	}
}
