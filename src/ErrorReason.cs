/// <summary>
/// Why a request failed, where the code knows better than the server; the names double as
/// string-table keys.
/// </summary>
internal enum ErrorReason
{
	STR_REASON_CODE_NONE,
	STR_REASON_CODE_DATA_CORRUPTED
}
