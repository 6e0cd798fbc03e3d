/// <summary>
/// Receives a property change as a PropertyKey and an untyped object value.
/// </summary>
internal interface IPropertyChangeHandler
{
    void HandlePropertyChange(PropertyKey key, object value);
}
