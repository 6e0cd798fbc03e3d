/// <summary>
/// Begins and ends a session.
/// </summary>
internal interface ISessionControl
{
    void BeginSession();

    void EndSession();
}
