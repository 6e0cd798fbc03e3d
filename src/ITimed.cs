/// <summary>
/// Holds a settable float timer.
/// </summary>
internal interface ITimed
{
    float timer { get; set; }
}
