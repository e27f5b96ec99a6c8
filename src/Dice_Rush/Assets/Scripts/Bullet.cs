/*
 * Each frame, raycasts along this frame's step before moving, so a fast bullet cannot skip past a
 * collider between frames. On a hit it snaps to the hit point, hands itself to any IBulletHit on
 * the collider or its parents, and deactivates. That makes it available to BulletPool.Pick again.
 * Without a hit, it deactivates lifeTime seconds after Shoot.
 */
using UnityEngine;

/// <summary>
/// Flies, hands what it hits to IBulletHit, then goes back to the pool
/// </summary>
public class Bullet : MonoBehaviour
{
    public float lifeTime = 2;

    Vector3 velocity;
    float shotTime;

    public void Shoot(Vector3 velocity, Vector3 position)
    {
        this.velocity = velocity;
        transform.position = position;
        // The bullet is pointed along its velocity. Shoot is called with a velocity, not a bare
        // direction.
        transform.forward = velocity;
        shotTime = Time.time;
        gameObject.SetActive(true);
    }

    void Update()
    {
        Vector3 step = velocity * Time.deltaTime;
        RaycastHit hit;
        if (Physics.Raycast(transform.position, step, out hit, step.magnitude))
        {
            transform.position = hit.point;
            IBulletHit target = hit.collider.GetComponentInParent<IBulletHit>();
            if (target != null)
            {
                target.OnBulletHit(this);
            }
            gameObject.SetActive(false);
        }
        else
        {
            transform.position += step;
            if (Time.time - shotTime > lifeTime)
            {
                gameObject.SetActive(false);
            }
        }
    }
}
