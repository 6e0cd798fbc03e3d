/// <summary>
/// The platoon-disbanded event's module.
/// </summary>
internal interface IPlatoonEventHandler : IModule
{
}
