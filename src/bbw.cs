/// <summary>
/// Syncs with the web services' clock; the flag asks for the sync to reach every listener.
/// </summary>
internal interface bbw : Svelto.ServiceLayer.IServiceRequest<bool>, Svelto.ServiceLayer.IAnswerOnComplete<long>
{
}
