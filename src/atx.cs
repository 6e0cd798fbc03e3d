/// <summary>
/// Loads the player's account.
/// </summary>
internal interface atx : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<bmw>
{
}
