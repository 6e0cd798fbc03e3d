/// <summary>
/// Shows popups.
/// </summary>
internal interface IPopupFactory
{
}

/// <summary>
/// The popups of the menus.
/// </summary>
internal sealed class PopupFactory : IPopupFactory
{
}
