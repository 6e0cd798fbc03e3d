/// <summary>
/// Marks a class that makes objects for others.
/// </summary>
internal interface IFactory
{
}
