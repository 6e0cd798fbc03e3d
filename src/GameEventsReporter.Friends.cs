using System.Collections.Generic;
using OWGameEvents;

internal sealed partial class GameEventsReporter
{
    /// <summary>
    /// The player's friend list: the names on it, joined with the same separator as the
    /// categories, go under the info key sized for them.
    /// </summary>
    void OnFriendListReceived(ConfigResponse response)
    {
        List<string> names = new List<string>();
        foreach (Friend friend in response.friends)
        {
            names.Add(friend.Name);
        }
        OwGameEventsDllWrapper.owgame_events_begin_info_transaction(_eventsHandle);
        SetInfo(StringTable2.aaia(462370164), StringTable2.aaia(462379702), string.Join(StringTable2.aaia(462409910), names));
        OwGameEventsDllWrapper.owgame_events_commit_info_transaction(_eventsHandle);
    }
}
