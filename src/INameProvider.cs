/// <summary>
/// Supplies a name string for display.
/// </summary>
internal interface INameProvider
{
    string GetDisplayName();
}
