using UnityEngine;

/// <summary>
/// Begins a game: brings the enemies back and raises onGameWillBegin
/// </summary>
public class Game : MonoBehaviour
{
    public static System.Action onGameWillBegin;

    public Humanoid[] enemies;

    public void Begin()
    {
        foreach (Humanoid h in enemies)
        {
            h.Ressurect();
        }
        if (onGameWillBegin != null)
        {
            onGameWillBegin();
        }
    }
}
