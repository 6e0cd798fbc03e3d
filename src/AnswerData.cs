/// <summary>
/// The answer of an IAnswerRequest.
/// </summary>
internal class AnswerData
{
}
