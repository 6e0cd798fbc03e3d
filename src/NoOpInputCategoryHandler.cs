/// <summary>
/// Input mask that permits every category and flag. Its enable, allow and block calls do nothing,
/// so nothing is ever blocked.
/// </summary>
internal sealed class NoOpInputCategoryHandler : IUserInputMask
{
    public bool IsInputAllowed(InputMask.UserInputCategory category, int flags)
    {
        return true;
    }

    public void SetInputMaskEnabled(bool enabled)
    {
    }

    public void AllowInput(InputMask.UserInputCategory category, int flags)
    {
    }

    public void BlockInput(InputMask.UserInputCategory category, int flags)
    {
    }
}
