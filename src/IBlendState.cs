/// <summary>
/// Reports a blend weight and a sliding flag, and holds a lock flag that callers may set.
/// </summary>
internal interface IBlendState
{
    float GetBlendWeight();

    bool IsSliding();

    bool IsLocked();

    void SetLocked(bool locked);
}
