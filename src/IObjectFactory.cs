/// <summary>
/// Finds the objects of the battle's machines.
/// </summary>
internal interface IObjectFactory
{
	UnityEngine.GameObject getElementOnCellById(Byte3 cell, int worldId);
}
