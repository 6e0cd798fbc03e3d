/// <summary>
/// Keeps data the menus share.
/// </summary>
internal interface IDataStorage
{
}

/// <summary>
/// The menus' shared data.
/// </summary>
internal sealed class DataStorage : IDataStorage
{
}
