using UnityEngine;

/// <summary>
/// A particle effect played at a point
/// </summary>
public class Effect : MonoBehaviour
{
    public void Play(Vector3 point)
    {
        transform.position = point;
        GetComponent<ParticleSystem>().Play();
    }
}
