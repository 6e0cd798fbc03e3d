/// <summary>
/// Reports a slot count and whether the slot is open or locked.
/// </summary>
internal interface ISlotState
{
    int GetSlotCount();

    bool IsSlotOpen();

    bool IsSlotLocked();
}
