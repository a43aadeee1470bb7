using UnityEngine;

/// <summary>
/// Gives the one live T: found in the scene, or made on a new GameObject when there is none.
/// Once the application is quitting it returns null, so nothing is made while the scene goes.
/// </summary>
public class Singleton<T> : MonoBehaviour where T : MonoBehaviour, new()
{
	private static T instance;

	public static bool applicationIsQuitting;

	public static T Instance
	{
		get
		{
			if (applicationIsQuitting)
			{
				return null;
			}
			if (instance == null)
			{
				instance = FindObjectOfType<T>();
			}
			if (instance == null)
			{
				instance = new GameObject(typeof(T).Name).AddComponent<T>();
			}
			return instance;
		}
	}
}
