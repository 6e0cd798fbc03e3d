/// <summary>
/// Asks for the player's balance; the flag asks for the answer to reach every listener.
/// </summary>
internal interface IBalanceSyncRequest : Svelto.ServiceLayer.IServiceRequest<bool>, Svelto.ServiceLayer.IAnswerOnComplete<long>
{
}
