/*
 * Holds static state shared across the program. ClanInfoRequest3 writes lastClan and members
 * together and reads them back as a pair to answer a repeated query for the same clan.
 */
using System.Collections.Generic;


static class ClanCache
{
    internal static Dictionary<string, ClanMember> membersByName;
    internal static ClanMember[] members;
    internal static Dictionary<string, ServiceAnswer2> clansByName;
    internal static List<Friend> FriendEntries = null;
    internal static Dictionary<string, object> cachedValues = null;
    internal static ClanStatusUpdate sharedCache = new ClanStatusUpdate();
    internal static PartyStatus platoonInvite = null;
    internal static ClanInfo currentClan = null;
    internal static ClanInfo lastClan = null;
}
