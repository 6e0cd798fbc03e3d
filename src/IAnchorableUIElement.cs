/// <summary>
/// A UI element that can be anchored.
/// </summary>
internal interface IAnchorableUIElement
{
}
