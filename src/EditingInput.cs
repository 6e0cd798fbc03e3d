/// <summary>
/// One frame of build-mode editing input.
/// </summary>
internal struct EditingInput
{
}
