/// <summary>
/// A value type pairing two int fields, Kind and Rank.
/// </summary>
internal struct GenericArgument
{
    public int Kind;
    public int Rank;
}
