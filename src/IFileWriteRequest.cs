/// <summary>
/// Writes bytes to the local file.
/// </summary>
internal interface IFileWriteRequest : Svelto.ServiceLayer.IServiceRequest<byte[]>, Svelto.ServiceLayer.IAnswerOnComplete<byte[]>
{
}
