using UnityEngine;

/// <summary>
/// The player: aims at the nearest living enemy, and processes the gun while it has a target
/// </summary>
public class Player : Singleton<Player>
{
    public Gun gun;
    public AimController aimController;
    /// <summary>
    /// The enemy aimed at
    /// </summary>
    public Humanoid currentTarget { get; private set; }

    void Start()
    {
        Game.onGameWillBegin += gun.SetReloaded;
    }

    void Update()
    {
        currentTarget = null;
        foreach (Humanoid h in FindObjectsOfType<Humanoid>())
        {
            if (!h.dead && (!currentTarget || Distance(h) < Distance(currentTarget)))
            {
                currentTarget = h;
            }
        }
        if (currentTarget)
        {
            gun.Process();
            aimController.Aim(currentTarget, gun.stats.aimSpeed);
        }
    }

    float Distance(Humanoid h)
    {
        return Vector3.Distance(h.center.position, transform.position);
    }
}
