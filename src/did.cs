/// <summary>
/// Loads the player's profile from the social server.
/// </summary>
internal interface did : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<System.Collections.Generic.Dictionary<string, object>>
{
}
