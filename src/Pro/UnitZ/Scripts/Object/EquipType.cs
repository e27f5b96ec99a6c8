/// <summary>
/// Equipment kinds; None is zero and so the default for unset fields.
/// </summary>
public enum EquipType
{
    None,
    PrimaryUse,
    Head,
    Armor,
    BackPack,
    Foot,

    FPSItemView,

    PrimaryGun,
    SecondaryGun,
    MeleeWeapon,
    Grenade,

    Use,
}
