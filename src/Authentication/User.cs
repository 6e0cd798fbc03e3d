namespace Authentication
{
	/// <summary>
	/// Stand-in for the signed-in user: sign-in is a service this build does not rebuild, so the
	/// user is the one the settings name.
	/// </summary>
	internal sealed class User
	{
		static User instance;

		public string Username { get; private set; }

		public static User Instance()
		{
			if (instance == null)
			{
				string username;
				ConfigStore.TryGet<string>("username", out username);
				instance = new User { Username = username };
			}
			return instance;
		}
	}
}
