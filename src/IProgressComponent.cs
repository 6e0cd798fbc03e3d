/// <summary>
/// A player's progress.
/// </summary>
internal interface IProgressComponent
{
}
