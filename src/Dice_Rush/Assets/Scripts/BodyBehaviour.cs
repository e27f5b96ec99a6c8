using UnityEngine;

/// <summary>
/// A behaviour with a rigidbody, set up on awake
/// </summary>
public class BodyBehaviour : MonoBehaviour
{
    public Rigidbody body;

    void Awake()
    {
        Init();
    }

    public virtual void Init()
    {
        body = GetComponent<Rigidbody>();
    }
}
