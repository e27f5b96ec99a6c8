using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Name;

/// <summary>
/// A gun implementation
/// </summary>
public partial class Gun : MonoBehaviour
{
    /// <summary>
    /// Light to show on shot
    /// </summary>
    public Light shotLight;
    /// <summary>
    /// The sound to make on reload.
    /// </summary>
    public AudioClip reloadSound;
    /// <summary>
    /// The sound to play when magazines are empty
    /// </summary>
    public AudioClip emptyMagSound;
    /// <summary>
    /// The shoot sound.
    /// </summary>
    public AudioClip shootSound;
    /// <summary>
    /// The mag click sound.
    /// </summary>
    public AudioClip magClickSound;
    /// <summary>
    /// The reload point.
    /// </summary>
    public Transform reloadPoint;
    /// <summary>
    /// The crosshair
    /// </summary>
    public Crosshair crossHair;
    /// <summary>
    /// The particle system to use when the gun shoots
    /// </summary>
    public ParticleSystem muzzleFlash;
    /// <summary>
    /// The body of the gun
    /// </summary>
    public Transform body;
    /// <summary>
    /// The properties of the gun
    /// </summary>
    public GunStats stats;
    /// <summary>
    /// The position where bullet shot from.
    /// </summary>
    public Transform shootPoint;
    /// <summary>
    /// The bullet pool to manage bullets
    /// </summary>
    public BulletPool bulletPool;

    AudioSource audioSource;
    float lastShotTime;
    bool waitingForReload;
    Vector3 defaultBodyPos;
    Quaternion defaultBodyRot;

    int _currentAmmo;
    /// <summary>
    /// Current ammo
    /// </summary>
    int currentAmmo
    {
        get
        {
            return _currentAmmo;
        }
        set
        {
            _currentAmmo = value;
            // Every assignment refreshes the ammo label, for example "12/30".
            UI.Instance.ammoText.text = _currentAmmo + "/" + stats.magCapacity;
        }
    }

    float lastReloadButtonShowTime;
    /// <summary>
    /// Is reloading
    /// </summary>
    public bool reloading { get; private set; }

    void Awake()
    {
        bulletPool.Init();
        defaultBodyPos = body.localPosition;
        defaultBodyRot = body.localRotation;
        audioSource = GetComponent<AudioSource>();
    }

    void Update()
    {
        // The shot light stays on for about 0.11 seconds after the last shot.
        if (Time.time - lastShotTime > 0.11f && shotLight.enabled)
        {
            shotLight.enabled = false;
        }
        Stabilize();
    }

    /// <summary>
    /// Stabilize the gun after doing recoil
    /// </summary>
    void Stabilize()
    {
        Recoil recoil = stats.recoil;
        // While reloading, ReloadingRoutine owns the body position, so the pull back to rest is
        // skipped so the two don't fight.
        if (!reloading)
        {
            body.localPosition = Vector3.Lerp(body.localPosition, defaultBodyPos, Time.deltaTime * recoil.horizontalRecoilStabilization);
            body.localRotation = Quaternion.Lerp(body.localRotation, defaultBodyRot, Time.deltaTime * recoil.verticalRecoilStabilization);
        }
        // The crosshair keeps settling even during a reload.
        crossHair.radius = Mathf.Lerp(crossHair.radius, stats.crossHairRadius, Time.deltaTime * recoil.crossHairStabilization);
    }
    /// <summary>
    /// Does recoil.
    /// </summary>
    void DoRecoil()
    {
        // do stuffs with crosshair and gun model
        Recoil recoil = stats.recoil;
        // Kicks the model back along its local Z and pitches it up; Stabilize eases it back each
        // frame.
        body.Translate(Vector3.back * recoil.horizontalRecoil, Space.Self);
        body.Rotate(Vector3.right, -recoil.verticalRecoil, Space.Self);
        crossHair.radius += recoil.crossHairRecoil;
    }

    /// <summary>
    /// Process this instance.
    /// </summary>
    public void Process()
    {
        // This is set on every call, so a changed headShotAim takes effect without re-equipping.
        Player.Instance.aimController.headShotChance = stats.headShotAim;
        // Automatic guns try to fire on every call; the fireRate check in Shoot limits the actual
        // rate.
        if (stats.autoFire)
        {
            Shoot();
        }
    }

    /// <summary>
    /// Reload
    /// </summary>
    public void Reload()
    {
        // The guard keeps a second call from restarting the bar, the coroutine and the sound.
        if (reloading)
        {
            return;
        }
        reloading = true;

        UI.Instance.ammoText.gameObject.SetActive(false);

        // SetReloaded is passed to the bar as its completion callback.
        UI.Instance.reloadingBar.Reload(stats.reloadTime, SetReloaded);
        UI.Instance.shootButton.gameObject.SetActive(false);
        UI.Instance.reloadButton.gameObject.SetActive(false);
        StartCoroutine(ReloadingRoutine());

        Sound.Play(reloadSound, 1);
    }

    public void SetReloaded()
    {
        UI.Instance.ammoText.gameObject.SetActive(true);
        waitingForReload = false;
        reloading = false;
        currentAmmo = stats.magCapacity;
        Sound.Play(magClickSound, 1);
        // The shoot button only comes back for guns that are not automatic.
        UI.Instance.shootButton.gameObject.SetActive(!stats.autoFire);
        UI.Instance.reloadButton.gameObject.SetActive(false);
    }

    IEnumerator ReloadingRoutine()
    {
        Vector3 start = body.localPosition;
        float progressToReloadPoint = 0;
        while(progressToReloadPoint < 1)
        {
            // Times 3 means about a third of a second to reach the reload point, and the same to
            // return.
            progressToReloadPoint += Time.deltaTime * 3;
            body.localPosition = Vector3.Lerp(start, reloadPoint.localPosition, progressToReloadPoint);
            yield return null;
        }

        // With reloadTime 1 the whole motion takes about 0.33 + 0.5 + 0.33 seconds.
        yield return new WaitForSeconds(stats.reloadTime - 0.5f);
        Sound.Play(magClickSound, 1);
        float progress = 0;
        while(progress < 1)
        {
            progress += Time.deltaTime * 3;
            body.localPosition = Vector3.Lerp(reloadPoint.localPosition, start, progress);
            yield return null;
        }
        body.localPosition = start;
    }
    /// <summary>
    /// Shoot this instance.
    /// </summary>
    public void Shoot()
    {
        if (currentAmmo > 0)
        {
            // fireRate is the minimum number of seconds between shots. At 0.1 that is at most
            // about ten shots per second.
            if (Time.time - lastShotTime > stats.fireRate)
            {
                lastShotTime = Time.time;
                currentAmmo--;
                Bullet bullet = bulletPool.Pick();
                bullet.Shoot(shootPoint.forward * stats.bulletSpeed, shootPoint.position);
                muzzleFlash.Play(false);
                DoRecoil();
                shotLight.enabled = true;
                audioSource.PlayOneShot(shootSound, 0.7f);
            }
        }
        else
        {
            // With the perk, an empty magazine reloads at once; Reload ignores repeat calls while
            // a reload runs.
            if (PerkManager.Instance.autoReload.unlocked)
            {
                Reload();
            }
            else if (!reloading)
            {
                if (stats.autoFire)
                {
                    // Automatic guns call Shoot every frame, so the prompt and the click are
                    // limited to once per 0.5 seconds.
                    if (Time.time - lastReloadButtonShowTime > 0.5f)
                    {
                        lastReloadButtonShowTime = Time.time;
                        UI.Instance.ShowReloadButton();
                        Sound.Play(emptyMagSound, 1);
                    }
                    return;
                }
                waitingForReload = true;
                UI.Instance.ShowReloadButton();
                Sound.Play(emptyMagSound, 1);
            }
        }
    }
}
