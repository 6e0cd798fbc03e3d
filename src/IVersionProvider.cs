/// <summary>
/// Supplies version text as a string.
/// </summary>
internal interface IVersionProvider
{
    string GetVersionText();
}
