/// <summary>
/// Write-only flags for whether the target is off screen and whether it is in range.
/// </summary>
internal interface ITargetVisibility
{
    bool isOffScreen { set; }
    bool isInRange { set; }
}
