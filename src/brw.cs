/// <summary>
/// Loads the match state.
/// </summary>
internal interface brw : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<agx>
{
}
