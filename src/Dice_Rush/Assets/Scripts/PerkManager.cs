/// <summary>
/// The perks, unlocked with skill points
/// </summary>
public class PerkManager : Singleton<PerkManager>
{
    /// <summary>
    /// Reload by itself when the magazine is empty
    /// </summary>
    public Perk autoReload = new Perk { name = "autoReload" };

    public void Unlock(Perk perk)
    {
        if (perk.unlocked || Level.Instance.skillPoints <= 0)
        {
            return;
        }
        Level.Instance.SpendSkillPoint();
        perk.unlocked = true;
    }
}
