/// <summary>
/// Loads the player's profile state.
/// </summary>
internal interface clg : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<bvf>
{
}
