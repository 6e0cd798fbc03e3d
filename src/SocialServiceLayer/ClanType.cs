namespace SocialServiceLayer
{
	/// <summary>
	/// Who may join a clan: anyone, or only those it invites.
	/// </summary>
	internal enum ClanType
	{
		Open,
		Closed
	}
}
