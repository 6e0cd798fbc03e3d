/*
 * Keeps a list of kill-stats views and the last applied HUD style. ApplyStyle stores the style and
 * pushes it to every registered view, and AddView gives each new view the current style at once,
 * so late views match the others.
 */
using Svelto.DataStructures;

internal sealed class StyleController : StatsUpdateRegistry
{
    HudStyle currentStyleToBeApplied;
    FasterList<IKillStatsListener> notificationUIelments = new FasterList<IKillStatsListener>();

    public void AddView(IKillStatsListener view)
    {
        notificationUIelments.Add(view);
        view.SetStyle(currentStyleToBeApplied);
    }

    public void RemoveView(IKillStatsListener view)
    {
        // Removal may reorder the remaining views, and ApplyStyle does not depend on their order.
        notificationUIelments.UnorderredRemove(view);
    }

    public void ApplyStyle(HudStyle style)
    {
        currentStyleToBeApplied = style;
        for (int i = 0; i < notificationUIelments.Count; i++)
        {
            notificationUIelments[i].SetStyle(currentStyleToBeApplied);
        }
    }
}
