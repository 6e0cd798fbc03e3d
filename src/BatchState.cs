/*
 * Groups a list of request entries, a list of integer indices and an unsigned revision counter.
 */
using Svelto.DataStructures;

internal sealed class BatchState
{
    public FasterList<RequestEntry> Entries;
    public uint Revision;
    public FasterList<int> Indices;
}
