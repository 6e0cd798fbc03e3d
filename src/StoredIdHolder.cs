/// <summary>
/// Holds an integer id fixed at construction and exposes it read-only.
/// </summary>
sealed class StoredIdHolder
{
    int _id;

    public StoredIdHolder(int id)
    {
        _id = id;
    }

    public int GetStoredId()
    {
        return _id;
    }
}
