/// <summary>
/// Asks the lobby to log the session.
/// </summary>
internal interface ILogRequest : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete
{
}
