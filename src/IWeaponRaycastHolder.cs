/// <summary>
/// Gets and sets the WeaponRaycast an implementer uses.
/// </summary>
internal interface IWeaponRaycastHolder
{
    WeaponRaycast GetWeaponRaycast();

    void SetWeaponRaycast(WeaponRaycast weaponRaycast);
}
