using System.Collections;
using System.Collections.Generic;
using UnityEngine;
/// <summary>
/// Allows placement of hand grenades
/// </summary>
public class Grenade : BodyBehaviour
{
    /// <summary>
    /// The sound clip to play when grenade explodes
    /// </summary>
    public AudioClip esxplosionSound;
    /// <summary>
    /// The trail that shows the path of throw
    /// </summary>
    public TrailRenderer trail;
    /// <summary>
    /// The explosion effect to play when exploded
    /// </summary>
    public Effect explosion;
    /// <summary>
    /// The throw point
    /// </summary>
    public Transform throwPoint;
    /// <summary>
    /// Time before grenade explodes after thrown
    /// </summary>
    public float delay = 3f;
    /// <summary>
    /// The amount of damage
    /// </summary>
    public int damage = 10;
    /// <summary>
    /// The explosion radius
    /// </summary>
    public float radius = 10f;
    /// <summary>
    /// The explosion force
    /// </summary>
    public float explosionForce = 100;
    /// <summary>
    /// The throw speed
    /// </summary>
    public float throwSpeed = 10;
     
    /// <summary>
    /// OverlapSphereNonAlloc fills at most this many colliders, so with more than 100 in range the
    /// rest are ignored for that blast.
    /// </summary>
    Collider[] colliderBuffer = new Collider[100];

    void Start()
    {
        // At every game start the grenade is hidden and coroutines on this component are stopped.
        Game.onGameWillBegin += Prepare;
    }

    void Prepare()
    {
        StopAllCoroutines();
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Throws the grenade.
    /// </summary>
    public void Throw()
    {
        gameObject.SetActive(true);
        transform.position = throwPoint.position;
        transform.forward = throwPoint.forward;
       if (Player.Instance.currentTarget)
        {
            // Aims at the target's center with a fixed 1.5 second flight time.
            body.velocity = CalculateBestThrowVelocity(throwPoint.position, Player.Instance.currentTarget.center.position, 1.5f);
        }
       else
        {
            body.velocity = throwPoint.forward * throwSpeed;
        }
        
        body.AddTorque(Random.onUnitSphere * Random.Range(1000f, 2000f));
        // Runs on the Player, so it keeps going when this object is deactivated, and the
        // StopAllCoroutines in Prepare does not stop it.
        Player.Instance.StartCoroutine(Explode());
        // Cleared after the move to the throw point, so the trail does not draw a line from where
        // the grenade last was.
        trail.Clear();
    }

    IEnumerator Explode()
    {
        yield return new WaitForSeconds(delay);
        Vector3 point = transform.position;
        // The blast point is stored before the object is hidden.
        explosion.Play(point);
        gameObject.SetActive(false);
        Sound.Play(esxplosionSound, 1);
        int count = Physics.OverlapSphereNonAlloc(point, radius, colliderBuffer);
        for (int i = 0; i < count;i++)
        {
            // A limb with several colliders in range is found once per collider, so it is damaged
            // and pushed that many times.
            Limb limb = colliderBuffer[i].GetComponentInParent<Limb>();
            if (limb)
            {
                Vector3 hit = limb.body.position;
                limb.Damage(damage, hit, false);
                if (limb.canBeRippedOff && Random.value < 0.5f)
                {
                    limb.ReapOff();
                    limb.bulletHitEffect.Play(hit);
                }
                // Push falls off with distance and is capped at 15. With explosionForce 100, a
                // limb 4 units away gets 25, which is clamped to 15, and one 10 units away gets
                // 10.
                limb.body.velocity = Vector3.ClampMagnitude((hit - point).normalized * explosionForce / Vector3.Distance(point,hit), 15);
                limb.body.AddTorque(Random.onUnitSphere * Random.Range(1000f, 2000f));
            }
        }
    }

    /// <summary>
    /// Calculate the starting velocity for a throw such that it will reach the desitionation after a certain time.
    /// </summary>
    /// <param name="origin">Te origin of the throw</param>
    /// <param name="target">The target of the throw</param>
    /// <param name="timeToTarget">Time to target. The smaller the value, the larger the force</param>
    /// <returns></returns>
    public static Vector3 CalculateBestThrowVelocity(Vector3 origin, Vector3 target, float timeToTarget)
    {
        // define the distance x and y first
        Vector3 toTarget = target - origin;
        Vector3 toTargetXZ = toTarget;

        // along y axis
        float yOffset = toTarget.y;

        // along xz plane
        toTargetXZ.y = 0;

        // think of it as top-down view
        // vector xz distance
        float xzDist = toTargetXZ.magnitude;

        // calculate initial speed required to land the projection on target
        // using the formula
        float v0y = yOffset / timeToTarget + 0.5f * Physics.gravity.magnitude * timeToTarget;
        // Projectile formula without drag: v0y = dy/t + g*t/2 and v0xz = dxz/t. With dy 0, dxz 15,
        // t 1.5 and g 9.81, v0xz is 10 and v0y is about 7.36.
        float v0xz = xzDist / timeToTarget;

        // create result vector for calculated starting speeds
        Vector3 result = toTargetXZ.normalized;        // get direction of xz but with magnitude 1
        result *= v0xz;                                // set magnitude of xz to v0xz (starting speed in xz plane)
        result.y = v0y;                                // set y to v0y (starting speed of y plane)

        return result;
    }
}
