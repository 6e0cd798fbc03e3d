/// <summary>
/// Loads a list of strings.
/// </summary>
internal interface IPhotonServiceRequest : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<string[]>
{
}
