/// <summary>
/// Loads the player's points.
/// </summary>
internal interface IGetPlayerStatsRequest : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<PlayerPoints>
{
}
