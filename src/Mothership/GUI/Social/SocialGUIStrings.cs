/*
 * Holds string constants, grouped by social screen, that name GUI objects, list factories, dialog
 * instances, buttons and labels. Clan names are split into top-level roots plus nested classes for
 * each clan sub-screen. Because these are const, their values are compiled into every caller, so
 * code that uses them must be rebuilt after a change.
 */
namespace Mothership.GUI.Social
{
	public class ChatGUIStrings
	{
		public const string CHAT_ROOT = "ChatRoot";
    }
	public class ClanGUIStrings
	{
		public const string CLAN_NOTIFICATIONS_BOX_ROOT = "ClanNotificationsBoxRoot";
		/// <summary>
		/// These three values name list factories rather than object instances.
		/// </summary>
		public const string CLAN_SEARCH_LIST_FACTORY_NAME = "ClanSearchList";
		public const string CLAN_PLAYER_LIST_FACTORY_NAME = "ClanPlayerList";
		public const string CLAN_INVITATIONS_LIST_FACTORY_NAME = "ClanInvitationsList";
		public const string LEAVE_CONFIRMATION_DIALOG = "LeaveConfirmationDialog";
		public const string CLAN_POPUP_MENU_INSTANCE = "ClanPopupMenuRoot";
		public const string CLAN_CONFIRMATION_DIALOG_INSTANCE = "ConfirmationDialog";
		public const string CLAN_INVITATION_DIALOG_INSTANCE = "ClanInvitationRoot";

		/// <summary>
		/// Names for the list of clan invitations and its decline-all button.
		/// </summary>
		public class InvitationsToClanList
		{
			public const string INVITEES_LIST_INSTANCE = "inviteeslist";
			public const string DECLINE_ALL_BUTTON = "declineall";
		}

		/// <summary>
		/// Names for the dialog used to invite someone to a clan.
		/// </summary>
		public class InviteSomeoneDialog
		{
			public const string CLOSE_BUTTON = "CloseClanInvitationButton";
			public const string INVITE_TO_CLAN_BUTTON = "InviteClanButton";
			public const string ERROR_LABEL = "InviteSomeoneErrorLabel";
		}

		/// <summary>
		/// Names for the clan search list, paging button, text entry and search button.
		/// </summary>
		public class SearchClan
		{
			public const string SEARCH_CLAN_LIST_INSTANCE = "clanlist";
			public const string LOAD_MORE_BUTTON = "loadmore";
			public const string SEARCH_TEXT_ENTRY = "searchtextentry";
			public const string EXECUTE_SEARCH_BUTTON = "search";
		}

		/// <summary>
		/// Names for the widgets on the player's own clan screen.
		/// </summary>
		public class YourClan
		{
			public const string PLAYER_LIST_INSTANCE = "playerlist";
			public const string CLAN_DESCRIPTION = "clandescription";
			public const string CLAN_DESCRIPTION_TEXT_ENTRY = "ClanDescriptionTextEntry";
			public const string LEAVE_BUTTON = "LeaveButton";
			public const string JOIN_BUTTON = "JoinButton";
			public const string INVITE_BUTTON = "InviteButton";
			public const string UPLOAD_AVATAR_IMAGE_BUTTON = "UploadAvatarImageButton";
			public const string AVATAR_IMAGE = "avatarImage";
			public const string CLAN_NAME_TEXT_LABEL = "clanname";
			public const string CLAN_INVITE_STATUS_LABEL = "claninvitestatus";
			public const string CLAN_TYPE_POPUP_LIST = "ClanTypePopUpList";
			/// <summary>
			/// Each screen has its own error label name, so these are distinct targets.
			/// </summary>
			public const string ERROR_LABEL = "yourClanErrorLabel";
		}
	}

    public class FriendGUIStrings
    {
        public const string ERROR_LABEL = "FriendGUIStringErrorLabel";
        public const string PLAYER_NAME_TEXT_FIELD = "PlayerNameTextField";
    }

	/// <summary>
	/// Top-level social root plus the buttons that open the clan and friend screens.
	/// </summary>
	public class SocialGUIStrings
	{
        public const string OPENCLANSCREENBUTTON = "OpenClanScreenButton";
        public const string OPENFRIENDSCREENBUTTON = "OpenFriendScreenButton";
		public const string SOCIAL_ROOT = "SocialRoot";
    }
}
