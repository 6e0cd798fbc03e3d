/// <summary>
/// Loads the weapon stats table.
/// </summary>
internal interface IWeaponStatsLoader : Svelto.ServiceLayer.IServiceRequest, Svelto.ServiceLayer.IAnswerOnComplete<System.Collections.Generic.IDictionary<int, WeaponStatsData>>
{
}
