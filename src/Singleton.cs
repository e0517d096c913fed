using UnityEngine;

/// <summary>
/// Finds the scene's T, or makes a GameObject holding one when there is none.
/// </summary>
public static class Singleton<T> where T : MonoBehaviour
{
    static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Object.FindObjectOfType<T>();
                if (instance == null)
                {
                    instance = new GameObject(typeof(T).Name).AddComponent<T>();
                }
            }
            return instance;
        }
    }
}
