/// <summary>
/// Saves the movement flag settings.
/// </summary>
internal interface IRequestHandler : Svelto.ServiceLayer.IServiceRequest<FlagSettings>, Svelto.ServiceLayer.IAnswerOnComplete<bool>
{
}
