using UnityEngine;
/// <summary>
/// Recoil.
/// </summary>
[System.Serializable]
public class Recoil
{
    /// <summary>
    /// The cross hair stabilization on recoil.
    /// </summary>
    public float crossHairStabilization = 1f;
    /// <summary>
    /// The cross hair recoil amount.
    /// </summary>
    public float crossHairRecoil = 0.1f;
    /// <summary>
    /// The vertical recoil stabilization.
    /// </summary>
    public float verticalRecoilStabilization = 1f;
    /// <summary>
    /// The horizontal recoil stabilization.
    /// </summary>
    public float horizontalRecoilStabilization = 1f;
    /// <summary>
    /// Vertical recoil amount
    /// </summary>
    public float verticalRecoil = 1f;
    /// <summary>
    /// Horizontal recoil amount.
    /// </summary>
    public float horizontalRecoil = 1f;
    /// <summary>
    /// The fov recoil amount.
    /// </summary>
    public float fovRecoil = 5f;
}
/// <summary>
/// One shared asset: Gun reads it live and GunStatsPanel's setters write into it, so upgrades
/// change the asset itself. fireRate and reloadTime are seconds, so smaller is faster. The recoil
/// stabilization values are per-second lerp rates.
/// </summary>
[CreateAssetMenu(menuName ="Gun Stats")]
/// <summary>
/// Gun stats
/// </summary>
public class GunStats : ScriptableObject
{
    /// <summary>
    /// The recoil properties
    /// </summary>
    public Recoil recoil;
    /// <summary>
    /// The magazine capacity
    /// </summary>
    public int magCapacity = 30;
    /// <summary>
    /// The reload time
    /// </summary>
    public float reloadTime = 1f;
    /// <summary>
    /// Cross hair size on no recoil.
    /// </summary>
    public float crossHairRadius = 0.5f;
    /// <summary>
    /// The bullet speed
    /// </summary>
    public float bulletSpeed = 100f;
    /// <summary>
    /// The aim speed.
    /// </summary>
    public float aimSpeed = 5f;
    /// <summary>
    /// The fire rate.
    /// </summary>
    public float fireRate = 0.5f;
    /// <summary>
    /// The damage to cause.
    /// </summary>
    public float damage = 0.5f;
    /// <summary>
    /// Bullet stability.
    /// </summary>
    public float stability = 1f;
    /// <summary>
    /// Should the gun fire automatically
    /// </summary>
    public bool autoFire;
    /// <summary>
    /// The chance to target hit head amount.
    /// </summary>
    public float headShotAim;
}
