using System;
using System.Collections.Generic;
using Network.Events;
using Svelto.Command;
using UnityEngine.Networking;

/// <summary>
/// The battle's network events over the battle server connection. Each message is an event's
/// one-byte code followed by its payload. Commands are bound to the events they handle: a command
/// bound with a payload type gets the payload read from the message's bytes before it executes.
/// </summary>
internal sealed class BattleNetwork : INetworkCommandSender, ICommandDispatcher
{
	public const short DataMessage = MsgType.Highest + 1;

	readonly NetworkClient client;
	readonly Dictionary<NetworkEvent, Action<byte[]>> handlers = new Dictionary<NetworkEvent, Action<byte[]>>();

	public BattleNetwork(NetworkClient client)
	{
		this.client = client;
		client.RegisterHandler(DataMessage, OnMessage);
	}

	public void SendCommand(NetworkEvent networkEvent, ICommand command)
	{
		handlers[networkEvent] = payload => command.Execute();
	}

	public void SendCommand<T>(NetworkEvent networkEvent, ICommand command) where T : BinarySerializable
	{
		handlers[networkEvent] = payload => Inject(command, (T)Activator.CreateInstance(typeof(T), payload)).Execute();
	}

	public void SendNetworkCommand(NetworkEvent networkEvent, BinarySerializable data)
	{
		SendPayload(networkEvent, data, data == null ? new byte[0] : data.Serialize());
	}

	public void PostNetworkCommand(NetworkEvent networkEvent, BinarySerializable data)
	{
		SendNetworkCommand(networkEvent, data);
	}

	public void SendPayload<T>(NetworkEvent networkEvent, T data, byte[] payload)
	{
		byte[] message = new byte[payload.Length + 1];
		message[0] = (byte)networkEvent;
		Array.Copy(payload, 0, message, 1, payload.Length);
		client.SendBytes(message, message.Length, 0);
	}

	/// <summary>
	/// Binds the command to the event, as SendCommand does.
	/// </summary>
	public void DispatchCommand<T>(T networkEvent, ICommand command)
	{
		SendCommand(ToEvent(networkEvent), command);
	}

	/// <summary>
	/// Binds the command to the event to run the frame after the event arrives.
	/// </summary>
	public void QueueCommand<T>(T networkEvent, ICommand command)
	{
		handlers[ToEvent(networkEvent)] = payload => Svelto.Tasks.TaskRunner.Instance.Run(RunNextFrame(command));
	}

	/// <summary>
	/// Runs the command bound to the event as if the event had arrived with no payload.
	/// </summary>
	public void DispatchEvent<T>(T networkEvent)
	{
		Run(ToEvent(networkEvent), new byte[0]);
	}

	/// <summary>
	/// Runs the command bound to the event with the first argument as its payload.
	/// </summary>
	public void DispatchEventWithArgs<T>(T networkEvent, object[] args)
	{
		Action<byte[]> handler;
		if (handlers.TryGetValue(ToEvent(networkEvent), out handler))
			handler(((BinarySerializable)args[0]).Serialize());
	}

	void OnMessage(NetworkMessage message)
	{
		byte[] payload = new byte[message.bytes.Length - 1];
		Array.Copy(message.bytes, 1, payload, 0, payload.Length);
		Run((NetworkEvent)message.bytes[0], payload);
	}

	/// <summary>
	/// An event with no command bound to it is dropped.
	/// </summary>
	void Run(NetworkEvent networkEvent, byte[] payload)
	{
		Action<byte[]> handler;
		if (handlers.TryGetValue(networkEvent, out handler))
			handler(payload);
	}

	static ICommand Inject<T>(ICommand command, T payload)
	{
		IInjectableCommand<T> typed = command as IInjectableCommand<T>;
		return typed != null ? typed.Inject(payload) : ((Svelto.Command.Dispatcher.IInjectableCommand)command).Inject(payload);
	}

	static System.Collections.IEnumerator RunNextFrame(ICommand command)
	{
		yield return null;
		command.Execute();
	}

	static NetworkEvent ToEvent<T>(T networkEvent)
	{
		return (NetworkEvent)Convert.ToByte(networkEvent);
	}
}
