using UnityEngine;

/// <summary>
/// A component there is one of, reached through Instance
/// </summary>
public class Singleton<T> : MonoBehaviour where T : Singleton<T>
{
    public static T Instance { get; private set; }

    void Awake()
    {
        Instance = (T)this;
        OnAwake();
    }

    protected virtual void OnAwake()
    {
    }
}
