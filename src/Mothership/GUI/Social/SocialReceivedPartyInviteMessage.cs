/*
 * Immutable message that tells social listeners whether a party invite is pending; only the
 * constructor sets the flag.
 */
namespace Mothership.GUI.Social
{
	public class SocialReceivedPartyInviteMessage
	{
		public SocialReceivedPartyInviteMessage(bool inviteStatus)
		{
			SetPendingInvite(inviteStatus);
		}

		public bool pendingInvite
		{
			get { return _pendingInvite; }
		}

		private void SetPendingInvite(bool pendingInvite)
		{
			_pendingInvite = pendingInvite;
		}

		private bool _pendingInvite;
	}
}
