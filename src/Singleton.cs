/// <summary>
/// MonoBehaviour가 아닌 클래스의 싱글톤
/// </summary>
public class Singleton<T> where T : class, new()
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
				instance = new T();
			return instance;
		}
	}
}
