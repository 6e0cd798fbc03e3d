/// <summary>
/// Tells the lobby the crate category chosen.
/// </summary>
internal interface ICrateCategoryRequest : Svelto.ServiceLayer.IServiceRequest<int>, Svelto.ServiceLayer.IAnswerOnComplete
{
}
