/// <summary>
/// What a friend list request sends and merges into: whose list (the caller's when null) and the
/// pages already held; without pages held, none.
/// </summary>
internal sealed class ServiceRequestData
{
	public string clanName;
	public readonly LoginManagerViewModel friendList;

	public ServiceRequestData(int failureCount, LoginManagerViewModel friendList)
	{
		this.friendList = friendList ?? new LoginManagerViewModel();
	}
}
