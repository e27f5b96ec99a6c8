using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps bullets made from a prefab for reuse
/// </summary>
[System.Serializable]
public class BulletPool
{
    public Bullet bulletPrefab;
    public int size = 10;

    List<Bullet> bullets = new List<Bullet>();

    public void Init()
    {
        for (int i = 0; i < size; i++)
        {
            Add();
        }
    }

    /// <summary>
    /// A bullet that is not flying
    /// </summary>
    public Bullet Pick()
    {
        foreach (Bullet b in bullets)
        {
            if (!b.gameObject.activeSelf)
            {
                return b;
            }
        }
        return Add();
    }

    Bullet Add()
    {
        Bullet b = Object.Instantiate(bulletPrefab);
        b.gameObject.SetActive(false);
        bullets.Add(b);
        return b;
    }
}
