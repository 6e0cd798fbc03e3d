/// <summary>
/// The input of a machine another player drives, as this client hears of it.
/// </summary>
internal sealed class MachineInputWrapperRemoteClient : MachineInputWrapperBase
{
}
