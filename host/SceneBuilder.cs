// Stand-in for the scene files (not in the project): helpers that build a scene's objects in code.
using UnityEngine;

public static class SceneBuilder
{
	// "A/B/C": 없는 오브젝트는 만들고 마지막 오브젝트를 돌려준다
	public static GameObject Make(string path)
	{
		Transform parent = null;
		foreach (string name in path.Trim('/').Split('/'))
		{
			Transform found = parent == null ? FindRoot(name) : parent.Find(name);
			if (found == null)
			{
				GameObject go = new GameObject(name);
				if (parent != null)
					go.transform.SetParent(parent, false);
				found = go.transform;
			}
			parent = found;
		}
		return parent.gameObject;
	}

	static Transform FindRoot(string name)
	{
		foreach (GameObject root in Engine.RootObjects())
			if (root.name == name)
				return root.transform;
		return null;
	}

	public static T Add<T>(string path) where T : Component
	{
		GameObject go = Make(path);
		T c = go.GetComponent<T>();
		return c != null ? c : go.AddComponent<T>();
	}

	public static UILabel Label(string path, string text = "")
	{
		UILabel label = Add<UILabel>(path);
		label.text = text;
		return label;
	}

	public static GameObject Inactive(string path)
	{
		GameObject go = Make(path);
		go.SetActive(false);
		return go;
	}
}
