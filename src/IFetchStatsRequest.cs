/// <summary>
/// Loads four player stats.
/// </summary>
internal interface IFetchStatsRequest : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<PlayerStatsData>
{
}
