/// <summary>
/// Enumerates error message keys. Values run in declared order from zero, so inserting a member
/// renumbers every later key.
/// </summary>
internal enum ErrorMessageKey
{
    STR_ERR_HAX_SPEED,
    STR_ERR_HAX_EXCEPTION,
    STR_ERR_HAX_TELEPORT,
    STR_ERR_HAX_EAC_BANNED,
    STR_ERR_HAX_EAC_AUTHENTICATIONFAILED,
    STR_ERR_HAX_EAC_NOTCONNECTED,
    STR_ERR_HAX_EAC_VIOLATION,
    STR_ERR_HAX_AFK,
    STR_ERR_HAX_FIRERANGE,
    STR_ERR_HAX_FIREDAMAGE,
    STR_ERR_HAX_FIRERATE,
    STR_ERR_HAX_FIREPOSITION,
    STR_ERR_INCORRECT_GAME_GUID,
    STR_ERR_CUSTOM_STRING
}
