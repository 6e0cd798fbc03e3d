/// <summary>
/// Loads the cube rarity table.
/// </summary>
internal interface ICubeRarityLoader : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<Svelto.DataStructures.ReadOnlyDictionary<uint, CubeRarityData>>
{
}
