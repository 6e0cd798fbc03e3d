/// <summary>
/// Answers the player's avatar.
/// </summary>
internal interface IAnswerable : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<AvatarData>
{
}
