/// <summary>
/// Accepts a single bool through SetValue and offers no getter to read it back.
/// </summary>
internal interface IBoolReceiver
{
    void SetValue(bool value);
}
