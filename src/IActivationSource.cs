/*
 * Exposes a dispatcher whose sender is the source and whose payload is an int.
 */
using Svelto.ECS.Legacy;

internal interface IActivationSource
{
    Dispatcher<IActivationSource, int> activationConfirmed { get; }
}
