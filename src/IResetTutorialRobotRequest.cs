/// <summary>
/// Resets a tutorial robot.
/// </summary>
internal interface IResetTutorialRobotRequest : Svelto.ServiceLayer.IServiceRequest<ResetTutorialRobotData>, Svelto.ServiceLayer.IAnswerOnComplete<uint>
{
}
