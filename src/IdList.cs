/// <summary>
/// Holds an id array; the constructor keeps the caller's array itself, not a copy.
/// </summary>
internal sealed class IdList {
    public readonly int[] ids;

    public IdList(int[] ids) {
        this.ids = ids;
    }
}
