// The Dice Rush scene: the player with gun and grenade, one enemy ahead, and the shooter's UI.
using Name;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.Events;
using UnityEngine.UI;

public static partial class Scenes
{
    /// <summary>
    /// Adds the ParticleSystem before Effect because Effect.Play looks up the ParticleSystem on its
    /// own object. The effect object is created at the scene root and is moved to the hit point
    /// each time Play is called.
    /// </summary>
    static Effect Fx(string name)
    {
        GameObject go = Obj(name);
        go.AddComponent<ParticleSystem>();
        return go.AddComponent<Effect>();
    }

    /// <summary>
    /// Adds a box collider as a child of the enemy, y units up. The Rigidbody is added before Limb
    /// because Limb's Init, run from Awake, picks it up with GetComponent. Init also records the
    /// parent and local position, so the position is set before Limb is added. The body stays
    /// kinematic until ReapOff turns that off.
    /// </summary>
    static Limb Limb(string name, Transform enemy, float y, Vector3 size, LimbType type, Effect blood)
    {
        GameObject go = Obj(name, enemy, 0, y);
        Add<BoxCollider>(go, "size", size);
        Add<Rigidbody>(go, "isKinematic", true);
        // Only the Body limb has canBeRippedOff false. Each limb's center is its own transform.
        return Add<Limb>(go, "type", type, "center", go.transform, "canBeRippedOff", type != LimbType.Body, "hitEffect", blood);
    }

    static void DiceRush()
    {
        // The box is 1 unit thick and centered at y -0.5, so its top sits at y 0. At z 10 it lies
        // under the enemy.
        Box<BoxCollider>("Ground", 0, -0.5f, 10, new Vector3(40, 1, 40));
        Obj("Sound").AddComponent<AudioSource>().gameObject.AddComponent<Sound>();
        Transform canvas = Ui("Canvas", null).transform;

        GameObject player = Obj("Player", null, 0, 1.5f), gunObject = Obj("Gun", player.transform, 0, 0, 0.5f);
        gunObject.AddComponent<AudioSource>();
        Transform body = Obj("GunBody", gunObject.transform).transform;
        GameObject bullet = Obj("Bullet");
        // BulletPool is a plain serializable class, not a component. Pick reuses any inactive copy
        // of bulletPrefab and instantiates another copy when every pooled bullet is active.
        var pool = new BulletPool { bulletPrefab = bullet.AddComponent<Bullet>() };
        Engine.Prefab(bullet);
        Light light = Obj("ShotLight", gunObject.transform).AddComponent<Light>();
        // The shot light starts off. The show command prints "light" only while the light is
        // enabled.
        light.enabled = false;
        // Fields are set by name through Set. Of the recoil values, only horizontalRecoil is given
        // (0.05); the rest keep their defaults. The shoot point is 0.5 ahead of the gun, which is
        // itself 0.5 ahead of the player at height 1.5.
        var gun = Add<Gun>(gunObject, "body", body, "shootPoint", Obj("ShootPoint", gunObject.transform, 0, 0, 0.5f).transform,
            "reloadPoint", Obj("ReloadPoint", gunObject.transform, 0, -0.3f).transform, "shotLight", light,
            "muzzleFlash", Obj("MuzzleFlash", body).AddComponent<ParticleSystem>(), "crossHair", Ui("Crosshair", canvas).AddComponent<Crosshair>(),
            "stats", new GunStats { recoil = new Recoil { horizontalRecoil = 0.05f } }, "bulletPool", pool);
        // Player.Start adds gun.SetReloaded to Game.onGameWillBegin, so clicking Begin also
        // reloads the gun. Each frame, Player turns the aimController toward the nearest living
        // Humanoid.
        Add<Player>(player, "gun", gun, "aimController", player.AddComponent<AimController>());
        // The grenade is a root object at (0, 1.5, 1), not a child of the player. Only its throw
        // point hangs under the player.
        GameObject grenadeObject = Obj("Grenade", null, 0, 1.5f, 1);
        grenadeObject.AddComponent<Rigidbody>();
        var grenade = Add<Grenade>(grenadeObject, "trail", grenadeObject.AddComponent<TrailRenderer>(), "explosion", Fx("Explosion"),
            "throwPoint", Obj("ThrowPoint", player.transform, 0, 0, 0.5f).transform);

        // The one enemy stands 10 units ahead of the player along z.
        GameObject enemy = Obj("Enemy", null, 0, 0, 10);
        enemy.AddComponent<Animator>();
        Effect blood = Fx("Blood");
        // Limb heights from the enemy's feet are head 1.7, body 1.1 and legs 0.35. All three limbs
        // share one blood effect, so a new hit moves it.
        Limb("Head", enemy.transform, 1.7f, new Vector3(0.4f, 0.4f, 0.4f), LimbType.Head, blood);
        Limb chest = Limb("Body", enemy.transform, 1.1f, new Vector3(0.6f, 0.8f, 0.4f), LimbType.Body, blood);
        Limb("Legs", enemy.transform, 0.35f, new Vector3(0.5f, 0.7f, 0.4f), LimbType.Leg, blood);
        GameObject hp = Obj("HP", enemy.transform, 0, 2.2f);
        // The chest is the humanoid's center, which Player.Distance measures from when it picks
        // the nearest target. The HP bar floats 2.2 up.
        var humanoid = Add<Humanoid>(enemy, "hp", Add<HP>(hp, "bar", Obj("Bar", hp.transform).transform), "center", chest.transform,
            "agent", enemy.AddComponent<NavMeshAgent>());
        // Begin calls Ressurect on every humanoid in this one-element array.
        var game = Add<Game>(Obj("Game"), "enemies", new[] { humanoid });

        GameObject reloading = Ui("ReloadingBar", canvas);
        var bar = Add<ReloadingBar>(reloading, "bar", Img("Fill", reloading.transform));
        // The bar stays hidden until ReloadingBar.Reload activates it. Fill hides it again once
        // the time is up.
        reloading.SetActive(false);
        // Shoot and Reload start inactive, and Program.Find matches only active objects. So "click
        // Shoot" reports "no active" until something turns them on.
        Button shoot = Btn("Shoot", canvas, gun.Shoot), reload = Btn("Reload", canvas, gun.Reload);
        shoot.gameObject.SetActive(false);
        reload.gameObject.SetActive(false);
        Add<UI>(canvas.gameObject, "ammoText", Txt("Ammo", canvas), "reloadingBar", bar, "shootButton", shoot, "reloadButton", reload);
        Btn("Throw", canvas, grenade.Throw);
        Btn("Begin", canvas, game.Begin);
        Add<CoinManager>(canvas.gameObject, "counter", Txt("Coins", canvas));

        GameObject xp = Ui("Level", canvas);
        // The level-up curve rises from 1 to 1.3 halfway through, then falls back to 1.
        var curve = new AnimationCurve(new Keyframe(0, 1), new Keyframe(0.5f, 1.3f), new Keyframe(1, 1));
        Add<Level>(xp, "levelUpAnCurve", curve, "skillAddAnim", new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1)),
            "skillPointsText", Txt("SkillPoints", xp.transform), "skillIcon", Ui("SkillIcon", xp.transform).transform, "skillStartPos", Ui("SkillStart", xp.transform).transform,
            "skillEndPos", Ui("SkillEnd", xp.transform).transform, "bar", Img("XPBar", xp.transform), "levelText", Txt("LevelText", xp.transform),
            "xpText", Txt("XP", xp.transform), "onLevelUp", new UnityEvent());
        GameObject hearts = Ui("Hearts", canvas);
        Add<LifeBar>(hearts, "heartPrefab", Ui("Heart", hearts.transform));

        var panel = Ui("Upgrades", canvas).AddComponent<GunStatsPanel>();
        for (int i = 0; i < 6; i++)
        {
            // The loop variable is copied per pass, so each lambda captures its own index 0 to 5.
            // Capturing i directly would give every button the final value, 6.
            int index = i;
            Btn("Upgrade" + i, panel.transform, () => panel.Buy(index));
        }
        var perks = Obj("Perks").AddComponent<PerkManager>();
        // Unlock returns without effect when the perk is already unlocked or there are no skill
        // points left.
        Btn("AutoReload", canvas, () => perks.Unlock(perks.autoReload));
    }
}
