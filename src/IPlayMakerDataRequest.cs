/// <summary>
/// A request a PlayMaker action makes.
/// </summary>
internal interface IPlayMakerDataRequest
{
}
