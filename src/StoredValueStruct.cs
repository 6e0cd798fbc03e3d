/// <summary>
/// Struct wrapping an integer set in the constructor through a private setter, after which it can
/// only be read.
/// </summary>
struct StoredValueStruct
{
    int _value;

    public StoredValueStruct(int value) : this()
    {
        SetValue(value);
    }

    void SetValue(int value)
    {
        _value = value;
    }

    public int GetStoredValue()
    {
        return _value;
    }
}
