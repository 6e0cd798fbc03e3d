/*
 * Sends network events, either paired with a command (optionally typed on a BinarySerializable),
 * with serializable data, or as a typed payload with raw bytes.
 */
using Network.Events;
using Svelto.Command;

internal interface INetworkCommandSender
{
    void SendCommand(NetworkEvent networkEvent, ICommand command);

    void SendCommand<T>(NetworkEvent networkEvent, ICommand command) where T : BinarySerializable;

    void SendNetworkCommand(NetworkEvent networkEvent, BinarySerializable data);

    void PostNetworkCommand(NetworkEvent networkEvent, BinarySerializable data);

    void SendPayload<T>(NetworkEvent networkEvent, T data, byte[] payload);
}
