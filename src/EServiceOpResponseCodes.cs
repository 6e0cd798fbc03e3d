/// <summary>
/// The outcome of a social service operation.
/// </summary>
internal enum EServiceOpResponseCodes
{
	ServiceOpCallResultOK
}
