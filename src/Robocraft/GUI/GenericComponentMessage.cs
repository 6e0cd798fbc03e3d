namespace Robocraft.GUI
{
	/// <summary>
	/// A message between interface components: what happened, which component sent it, which one
	/// it is for, and data it may carry.
	/// </summary>
	internal sealed class GenericComponentMessage
	{
		public readonly MessageType Message;
		public readonly string Originator;
		public readonly string Target;
		public readonly IGenericComponentDataContainer Data;

		public GenericComponentMessage(MessageType message, string originator, string target) : this(message, originator, target, null)
		{
		}

		public GenericComponentMessage(MessageType message, string originator, string target, IGenericComponentDataContainer data)
		{
			Message = message;
			Originator = originator;
			Target = target;
			Data = data;
		}
	}
}
