/// <summary>
/// The input of a machine an AI drives.
/// </summary>
internal sealed class AIInputWrapper : MachineInputWrapperBase
{
}
