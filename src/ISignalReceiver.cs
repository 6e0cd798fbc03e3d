/// <summary>
/// Receives signals of any type T through one Receive method.
/// </summary>
internal interface ISignalReceiver<T>
{
    void Receive(T signal);
}
