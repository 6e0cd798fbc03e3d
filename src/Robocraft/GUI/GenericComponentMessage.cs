namespace Robocraft.GUI
{
	/// <summary>
	/// A message between interface components: what happened, which component sent it and which
	/// one it is for.
	/// </summary>
	internal sealed class GenericComponentMessage
	{
		public readonly MessageType Message;
		public readonly string Originator;
		public readonly string Target;

		public GenericComponentMessage(MessageType message, string originator, string target)
		{
			Message = message;
			Originator = originator;
			Target = target;
		}
	}
}
