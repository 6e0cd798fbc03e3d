/// <summary>
/// The muzzles a weapon fires from, and which one fires next.
/// </summary>
internal interface IMuzzleComponent
{
	UnityEngine.Transform[] GetMuzzles();
	int GetActiveMuzzleIndex();
}
