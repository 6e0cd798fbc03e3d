/*
 * A button view with five text getters and dispatchers for hover, click, press, release, drag,
 * drop and state, each typed with the view as sender.
 */
using Svelto.ECS.Legacy;

internal interface IButtonView
{
    string GetTitle();

    string GetSubtitle();

    string GetCaption();

    string GetTooltip();

    string GetPlaceholder();

    Dispatcher<IButtonView, int> GetHoverDispatcher();

    Dispatcher<IButtonView, int> GetClickDispatcher();

    Dispatcher<IButtonView, int> GetPressDispatcher();

    Dispatcher<IButtonView, int> GetReleaseDispatcher();

    Dispatcher<IButtonView, int> GetDragDispatcher();

    Dispatcher<IButtonView, int> GetDropDispatcher();

    /// <summary>
    /// Unlike the int dispatchers above, this one carries a ButtonState.
    /// </summary>
    Dispatcher<IButtonView, ButtonState> GetStateDispatcher();
}
