/// <summary>
/// Loads the player's profile ranges and stats.
/// </summary>
internal interface IProfileRequest : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<ProfileResult>
{
}
