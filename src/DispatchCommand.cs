/// <summary>
/// Abstract command that, on Execute, pushes a CommandContext wrapping itself onto the shared
/// CommandHub; subclasses call Detach to pop from that hub.
/// </summary>
internal abstract class DispatchCommand : ServiceAnswerRequest2 {
    public DispatchCommand(string errorTitle, string errorBody, int retries) : base(errorTitle, errorBody, retries) {
    }
    protected override short GetDefaultShortCode() {
        return 9;
    }
    protected override byte GetDefaultByteCode() {
        return 0;
    }
    public override void Execute() {
        CommandHub.Instance().Push(new CommandContext(this));
    }
    /// <summary>
    /// Uses the same singleton hub that Execute pushed onto.
    /// </summary>
    protected void Detach() {
        CommandHub.Instance().Pop();
    }
}
