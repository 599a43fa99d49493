/// <summary>
/// Plain (non-MonoBehaviour) singleton: the first read of Instance makes the one T.
/// </summary>
public class Singleton<T> where T : class, new()
{
	static T instance;

	public static T Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new T();
			}
			return instance;
		}
	}
}
