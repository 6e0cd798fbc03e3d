/*
 * Getter and setter pairs for the weapon GameObject, its level, its slot index and the
 * WeaponRaycast it uses.
 */
using UnityEngine;
using Simulation.Hardware.Weapons;

internal interface IWeaponSlot
{
    GameObject GetWeaponObject();
    void SetWeaponObject(GameObject weaponObject);
    int GetWeaponLevel();
    void SetWeaponLevel(int level);
    int GetSlotIndex();
    void SetSlotIndex(int index);
    WeaponRaycast GetRaycast();
    void SetRaycast(WeaponRaycast raycast);
}
