namespace Mothership
{
	/// <summary>
	/// What a social message tells.
	/// </summary>
	public enum SocialMessageType
	{
		/// <summary>
		/// Values follow declaration order, so inserting or reordering members shifts those that
		/// follow.
		/// </summary>
		MaximizeFriendScreen,
		MaximizeClanScreen,
		ClickedOutsideSocial,
		CloseSocialScreens,
		FriendScreenClosed,
		ClanScreenClosed,
		SocialViewEnabled,
		SocialViewDisabled,
		ClanJoined,
		ClanLeft,
		ClanCreated,
		ConfigureYourClanData,
		Refresh,
		ActivateYourClanTab,
		OpenClanScreen,
		SingleTabOnTopBackClicked,
		ChangeTabTypeAndSelect,
		ClanNameEntered,
		ClanTypeSelected
	}
}
