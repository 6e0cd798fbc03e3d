/// <summary>
/// The model a GUI screen shows.
/// </summary>
internal class cow
{
}
