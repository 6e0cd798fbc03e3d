/// <summary>
/// Gets and sets whether something is allowed.
/// </summary>
internal interface IPermissionState
{
    bool IsAllowed();

    void SetAllowed(bool allowed);
}
