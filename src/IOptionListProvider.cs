/// <summary>
/// Supplies option names, values and hints as string arrays.
/// </summary>
internal interface IOptionListProvider
{
    string[] GetOptionNames();

    string[] GetOptionValues();

    string[] GetOptionHints();
}
