/// <summary>
/// Saves the player's changes on the web services.
/// </summary>
internal interface ISaveChangesRequest : Svelto.ServiceLayer.IServiceRequest<ChangeSet>, Svelto.ServiceLayer.IAnswerOnComplete<ChangeSet>
{
}
