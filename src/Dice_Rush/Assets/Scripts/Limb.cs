using UnityEngine;

/// <summary>
/// A body part: hands the damage on to its humanoid, and can be ripped off
/// </summary>
public class Limb : BodyBehaviour, IBulletHit
{
    public LimbType type;
    public Transform center;
    public bool canBeRippedOff;
    public int maxLives = 1;
    public Effect hitEffect;
    /// <summary>
    /// Zero once ripped off
    /// </summary>
    public int lives { get; private set; }

    public Effect bulletHitEffect { get { return hitEffect; } }

    Humanoid humanoid;
    Transform parent;
    Vector3 localPosition;
    Quaternion localRotation;

    public override void Init()
    {
        base.Init();
        parent = transform.parent;
        localPosition = transform.localPosition;
        localRotation = transform.localRotation;
        lives = maxLives;
    }

    public void SetHumanoid(Humanoid h)
    {
        humanoid = h;
    }

    public void OnBulletHit(Bullet b)
    {
        Damage(Player.Instance.gun.stats.damage, b.transform.position, true);
        bulletHitEffect.Play(b.transform.position);
    }

    public void Damage(float damage, Vector3 point, bool bullet)
    {
        humanoid.OnLimbDamage(damage, this, point, bullet);
    }

    public void ReapOff()
    {
        lives = 0;
        transform.SetParent(null);
        body.isKinematic = false;
    }

    /// <summary>
    /// Back on its humanoid, as it was
    /// </summary>
    public void Resore()
    {
        transform.SetParent(parent);
        transform.localPosition = localPosition;
        transform.localRotation = localRotation;
        body.velocity = Vector3.zero;
        lives = maxLives;
    }
}
