/// <summary>
/// Contract for anything that reacts to a Bullet and exposes an Effect to play on hit.
/// </summary>
public interface IBulletHit
{
    void OnBulletHit(Bullet b);

    Effect bulletHitEffect { get; }
}
