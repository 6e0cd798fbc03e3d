/// <summary>
/// Resets a tutorial robot.
/// </summary>
internal interface cvv : Svelto.ServiceLayer.IServiceRequest<ResetTutorialRobotData>, Svelto.ServiceLayer.IAnswerOnComplete<uint>
{
}
