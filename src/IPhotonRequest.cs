/// <summary>
/// Loads the player's three flags.
/// </summary>
internal interface IPhotonRequest : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<PlayerFlags>
{
}
