namespace Mothership
{
	/// <summary>
	/// A message passed along the social interface: what happened, with text and data that go with
	/// it.
	/// </summary>
	internal sealed class SocialMessage
	{
		public readonly SocialMessageType messageDispatched;
		public string extraDetails;
		public object extraData;

		public SocialMessage(SocialMessageType messageDispatched, string extraDetails, object extraData)
		{
			this.messageDispatched = messageDispatched;
			this.extraDetails = extraDetails;
			this.extraData = extraData;
		}
	}
}
