/*
 * Drives an enemy body that walks by navigation and falls apart as a ragdoll: Init gathers the
 * child limbs and links them back, limb damage drains the shared HP until Kill frees the limbs to
 * physics, and Hide, run five seconds later, resets everything through Ressurect before switching
 * the object off. The walking animator flag follows the agent's speed each frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Humanoid
/// </summary>
public class Humanoid : BodyBehaviour
{
    /// <summary>
    /// is walking toward the target?
    /// </summary>
    public bool walking;
    /// <summary>
    /// The sound to play when killed
    /// </summary>
    public AudioClip killSound;
    /// <summary>
    /// The body parts
    /// </summary>
    public List<Limb> limbs;

    protected Animator anim;

    /// <summary>
    /// The hp
    /// </summary>
    public HP hp;
    /// <summary>
    /// The center body.
    /// </summary>
    public Transform center;
    /// <summary>
    /// The navigation agent.
    /// </summary>
    public UnityEngine.AI.NavMeshAgent agent;
    
    public bool dead { get; private set; }

    int walkingID;

    public override void Init()
    {
        walkingID = Animator.StringToHash("walking");
        base.Init();
        limbs = new List<Limb>(GetComponentsInChildren<Limb>());
        foreach(Limb limb in limbs)
        {
            limb.SetHumanoid(this);
        }
        body = GetComponentInChildren<Rigidbody>();
        anim = GetComponent<Animator>();
    }

    /// <summary>
    /// Prefers a living limb of the asked type, then any living limb, and returns the body center
    /// only when no limb has lives left.
    /// </summary>
    public Vector3 GetLimbPoint(LimbType type)
    {
        foreach (Limb limb in limbs)
        {
            if (limb.type == type)
            {
                if (limb.lives > 0)
                {
                    return limb.center.position;
                }
            }
        }
        foreach (Limb limb in limbs)
        {
            if (limb.lives > 0)
            {
                return limb.center.position;
            }
        }
        return center.position;
    }

    protected virtual void Update()
    {
        walking = agent.velocity.sqrMagnitude > 0.1f;
        anim.SetBool(walkingID, walking);
    }

    public void SetDestination(Vector3 dest)
    {
        if (gameObject.activeSelf)
        {
            // Coroutines cannot start on an inactive object, so calls made while hidden are
            // dropped.
            StartCoroutine(WaitForAgent(dest));
        }
    }

    IEnumerator WaitForAgent(Vector3 dest)
    {
        // Polls each frame until the agent is enabled and placed on the NavMesh, since an agent
        // just re-enabled by Ressurect cannot take a destination before that.
        while (!agent.isOnNavMesh || !agent.enabled)
        {
            yield return null;
        }
        agent.SetDestination(dest);
    }
    
    public virtual void Ressurect()
    {
        gameObject.SetActive(true);
        // Cancels the Hide queued by Kill so a revived body is not switched off five seconds
        // later.
        CancelInvoke("Hide");
        hp.Restore();
        hp.gameObject.SetActive(true);
        foreach (Limb limb in limbs)
        {
            limb.Resore();
        }
        anim.enabled = true;
        agent.enabled = true;
        SetKinematic(true);
        dead = false;
        walking = false;
    }

    public void SetKinematic(bool k)
    {
        foreach (Limb limb in limbs)
        {
            if (!k)
            {
                limb.transform.SetParent(null);
            }
            limb.body.isKinematic = k;
        }
    }

    public void Hide()
    {
        Ressurect();
        gameObject.SetActive(false);
    }

    public virtual void OnLimbDamage(float damage, Limb limb, Vector3 point, bool bullet)
    {
        if(dead)
        {
            return;
        }
        hp.amount -= damage;
        if (hp.amount <= 0)
        {
            Kill();
        }
    }

    public virtual void Kill()
    {
        // The guard limits the coin, XP and limb launch to one per death, even when several limbs
        // push HP to zero.
        if (dead)
        {
            return;
        }

        CoinManager.Instance.Burst(1, center.position, CoinValue.Coin_5);
        Level.Instance.AddXP(10);

        dead = true;
        anim.enabled = false;
        SetKinematic(false);
        agent.enabled = false;
        hp.gameObject.SetActive(false);
        Vector3 gunPos = Player.Instance.gun.transform.position;

        foreach(Limb limb in limbs)
        {
            // Pushes each limb straight away from the gun with an integer force of 1500 to 2999;
            // the torque scales a random rotation's Euler angles, each 0 to 360, by 600 to 1599.
            limb.body.AddForce((limb.transform.position - gunPos).normalized * Random.Range(1500, 3000));
            limb.body.AddTorque(Random.rotationUniform.eulerAngles * Random.Range(600, 1600));
        }
        Invoke("Hide",5);
        Sound.Play(killSound, 1);
    }
}
