using System;
using System.Collections.Generic;

internal sealed partial class FriendListController
{
    /// <summary>
    /// Answers an ignore attempt once the friend list is in: a list that could not be read is
    /// reported in the chat, an accepted friend needs the confirmation dialog first, anyone else
    /// (a pending invite too) is ignored straight away.
    /// </summary>
    private void HandleIgnorePlayerResponse(bool error, IList<Friend> friends, string playerName, int totalCount)
    {
        if (error)
        {
            this.ChatCommands.OnInterfaceError(StringTableBase<StringTable>.Instance.GetString(SocialErrorReason.STR_SOCIAL_REASON_UNEXPECTED_ERROR.ToString()));
            return;
        }

        foreach (Friend friend in friends)
        {
            if (friend.InviteStatus == FriendInviteStatus.Accepted && string.Equals(friend.Name, playerName, StringComparison.OrdinalIgnoreCase))
            {
                this.ConfirmIgnoreFriend(friend.Name);
                return;
            }
        }

        this.IgnoreFriend(playerName);
    }
}
