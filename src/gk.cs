/// <summary>
/// Loads the player's points.
/// </summary>
internal interface gk : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<bmg>
{
}
