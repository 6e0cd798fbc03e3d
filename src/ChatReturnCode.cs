/// <summary>
/// The chat server's answers to channel operations.
/// </summary>
internal enum ChatReturnCode
{
	Ok,
	ChannelExists,
	ChannelNotExists,
	IncorrectPassword,
	PasswordRequired,
	ChannelExpired,
	NotInChannel
}
