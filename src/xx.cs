/// <summary>
/// Syncs a count with the lobby.
/// </summary>
internal interface xx : Svelto.ServiceLayer.IServiceRequest<abt>, Svelto.ServiceLayer.IAnswerOnComplete<abt>
{
}
