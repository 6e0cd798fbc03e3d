/// <summary>
/// Gets and sets whether the implementer is in a locked state.
/// </summary>
internal interface ILockState
{
    bool IsLockedState();

    void SetLockedState(bool locked);
}
