/// <summary>
/// Stores an engine speed in rpm as a settable float.
/// </summary>
internal interface IEngineRpm
{
    float rpm { get; set; }
}
