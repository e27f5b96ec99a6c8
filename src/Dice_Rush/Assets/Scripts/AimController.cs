using UnityEngine;

/// <summary>
/// Turns toward a target: at its head with the head shot chance, else at its body
/// </summary>
public class AimController : MonoBehaviour
{
    /// <summary>
    /// The chance to aim at the head
    /// </summary>
    public float headShotChance;

    Humanoid target;
    LimbType aimAt;

    public void Aim(Humanoid humanoid, float speed)
    {
        if (humanoid != target)
        {
            target = humanoid;
            aimAt = Random.value < headShotChance ? LimbType.Head : LimbType.Body;
        }
        Quaternion look = Quaternion.LookRotation(humanoid.GetLimbPoint(aimAt) - transform.position);
        transform.rotation = Quaternion.Lerp(transform.rotation, look, Time.deltaTime * speed);
    }
}
