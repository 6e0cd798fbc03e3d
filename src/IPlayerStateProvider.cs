/// <summary>
/// Returns player state as a DataSubscriptions value.
/// </summary>
internal interface IPlayerStateProvider
{
    DataSubscriptions GetPlayerState();
}
