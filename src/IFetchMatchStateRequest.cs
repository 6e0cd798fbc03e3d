/// <summary>
/// Loads the match state.
/// </summary>
internal interface IFetchMatchStateRequest : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<MatchState>
{
}
