/*
 * Nine GameObject slots, primary through nonary, each with its own getter and setter.
 */
using UnityEngine;

internal interface IObjectSlotBank
{
    GameObject GetPrimarySlot();

    void SetPrimarySlot(GameObject slot);

    GameObject GetSecondarySlot();

    void SetSecondarySlot(GameObject slot);

    GameObject GetTertiarySlot();

    void SetTertiarySlot(GameObject slot);

    GameObject GetQuaternarySlot();

    void SetQuaternarySlot(GameObject slot);

    GameObject GetQuinarySlot();

    void SetQuinarySlot(GameObject slot);

    GameObject GetSenarySlot();

    void SetSenarySlot(GameObject slot);

    GameObject GetSeptenarySlot();

    void SetSeptenarySlot(GameObject slot);

    GameObject GetOctonarySlot();

    void SetOctonarySlot(GameObject slot);

    /// <summary>
    /// Slots are not indexed, so adding a tenth slot needs a new get and set pair.
    /// </summary>
    GameObject GetNonarySlot();

    void SetNonarySlot(GameObject slot);
}
