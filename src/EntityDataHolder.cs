/// <summary>
/// Entity holder exposing an IWheelState as its public entityData field.
/// </summary>
internal sealed class EntityDataHolder : EntityHolderBase
{
    public IWheelState entityData;
}
