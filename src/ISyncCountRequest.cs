/// <summary>
/// Syncs a count with the lobby.
/// </summary>
internal interface ISyncCountRequest : Svelto.ServiceLayer.IServiceRequest<SyncCount>, Svelto.ServiceLayer.IAnswerOnComplete<SyncCount>
{
}
