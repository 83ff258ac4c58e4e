/*
 * Spawns effect prefabs through Util.CreateGameObject, either at a world position under
 * effectContainer or attached to a given transform at a fixed local offset.
 */
using UnityEngine;

public class EffectManager : SingletonMono<EffectManager> {
	public GameObject effectContainer;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void CreateEffect(Vector2 pos, string effect)
	{
		GameObject go = Util.CreateGameObject(GamePrefabType.Effect, effect);
		go.transform.position = pos;
		go.transform.parent = effectContainer.transform;
	}

	public void CreateEffect(Transform parent, EffectType et)
	{
		GameObject go = Util.CreateGameObject(GamePrefabType.Effect, et.ToString());
		// Setting the parent first makes the following localPosition offset relative to that
		// parent.
		go.transform.parent = parent;
		go.transform.localPosition = new Vector2(0.04000004f, -0.2799999f);
	}
}
