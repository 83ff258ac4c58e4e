using UnityEngine;

/// <summary>
/// 씬에 있는 컴포넌트를 찾고, 없으면 새 오브젝트에 만들어 씬 로드 후에도 유지한다
/// </summary>
public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = (T)FindObjectOfType(typeof(T));
				if (instance == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					instance = go.AddComponent<T>();
					DontDestroyOnLoad(go);
				}
			}
			return instance;
		}
	}
}
