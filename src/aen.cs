/// <summary>
/// Writes bytes to the local file.
/// </summary>
internal interface aen : Svelto.ServiceLayer.IServiceRequest<byte[]>, Svelto.ServiceLayer.IAnswerOnComplete<byte[]>
{
}
