using UnityEngine;

/// <summary>
/// One live component of T. Instance gives the live one, else makes a GameObject holding T, kept
/// across scene loads; Init runs once, when the instance wakes.
/// </summary>
public abstract class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    private static T _instance;

    public static T Instance
    {
        get
        {
            if (!_instance)
                _instance = FindObjectOfType<T>();
            if (!_instance)
                new GameObject(typeof(T).Name).AddComponent<T>();
            return _instance;
        }
    }

    protected virtual void Awake()
    {
        _instance = this as T;
        DontDestroyOnLoad(gameObject);
        Init();
    }

    protected virtual void Init()
    {
    }
}
