/// <summary>
/// Loads the player's profile state.
/// </summary>
internal interface IProfileStateRequest : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<ProfileState>
{
}
