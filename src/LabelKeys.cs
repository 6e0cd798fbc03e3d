/// <summary>
/// Holds eight label key strings, each read from the string table once when the class is first
/// initialized; the fields are writable, so later code can replace them.
/// </summary>
internal static class LabelKeys
{
    public static string PrimaryKey = StringTable2.aaia(462363833);
    public static string SecondaryKey = StringTable2.aaia(462363858);
    public static string TertiaryKey = StringTable2.aaia(462363656);
    public static string QuaternaryKey = StringTable2.aaia(462363681);
    public static string QuinaryKey = StringTable2.aaia(462363729);
    public static string SenaryKey = StringTable2.aaia(462363763);
    public static string SeptenaryKey = StringTable2.aaia(462361503);
    public static string OctonaryKey = StringTable2.aaia(462361508);
}
