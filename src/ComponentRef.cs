/// <summary>
/// Eight values with None first, so a default ComponentRef is None; IProfileStore.GetChatChannel
/// reports one of them.
/// </summary>
internal enum ComponentRef
{
    None,
    Public,
    Battle,
    BattleTeam,
    Platoon,
    Custom,
    Clan,
    Private
}
