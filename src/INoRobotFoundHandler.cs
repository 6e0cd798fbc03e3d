/// <summary>
/// The module that handles the single-player server's missing robot.
/// </summary>
internal interface INoRobotFoundHandler : IDependentModule<string>
{
}
