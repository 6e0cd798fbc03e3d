/// <summary>
/// How an entity moves.
/// </summary>
internal interface MovementState
{
}
