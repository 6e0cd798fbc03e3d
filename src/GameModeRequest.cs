/// <summary>
/// Holds a game mode request's name, login requirement and mode, set in a constructor and read back
/// through getters. The two-argument overload leaves the mode at its default, and neither
/// constructor sets IsDefault to true.
/// </summary>
internal sealed class GameModeRequest
{
    private string _name;
    private bool _requiresLogin;
    private GameModeType _mode;
    private bool _isDefault;

    /// <summary>
    /// This overload leaves the mode at its default value.
    /// </summary>
    public GameModeRequest(string name, bool requiresLogin)
    {
        _name = name;
        _requiresLogin = requiresLogin;
        _isDefault = false;
    }

    public GameModeRequest(string name, bool requiresLogin, GameModeType mode)
    {
        _name = name;
        _requiresLogin = requiresLogin;
        _mode = mode;
    }

    public string GetName()
    {
        return _name;
    }

    public bool GetRequiresLogin()
    {
        return _requiresLogin;
    }

    public GameModeType GetMode()
    {
        return _mode;
    }

    public bool IsDefault()
    {
        return _isDefault;
    }
}
