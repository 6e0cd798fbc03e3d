/// <summary>
/// Why the chat refused a request.
/// </summary>
internal enum ChatReasonCode
{
}
