/// <summary>
/// Updates the player's status on the social server.
/// </summary>
internal interface kg : Svelto.ServiceLayer.IServiceRequest<PlayerStatusUpdate>, Svelto.ServiceLayer.IAnswerOnComplete
{
}
