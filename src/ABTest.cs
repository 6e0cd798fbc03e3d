/*
 * Assigns this machine to an A/B test group and exposes it as an index and a name. The index is
 * computed lazily from a hash of the first active network interface's hardware address. New users
 * save it to PlayerPrefs, returning users read it back, and a command-line value can replace it at
 * the end.
 */
using System;
using System.Net.NetworkInformation;
using UnityEngine;

public static class ABTest
{
    /// <summary>
    /// -1 marks the group as not yet computed, and AbGroup fills it on first read.
    /// </summary>
    private static int _abGroup = -1;
    private static readonly string[] GroupNames = new string[]
    {
        StringTable2.aaia(462421929),
        StringTable2.aaia(462421921),
        StringTable2.aaia(462421945),
        StringTable2.aaia(462421937),
        StringTable2.aaia(462421961)
    };

    public static string AbGroupName
    {
        get { return GroupNames[AbGroup]; }
    }

    public static int AbGroup
    {
        get
        {
            if (_abGroup == -1)
            {
                // The hash is reduced modulo Length - 1 and then shifted up by one, so it lands in
                // 1..4 and index 0 is never picked this way. For example, hash 10 gives 10 % 4 =
                // 2, which becomes group 3.
                _abGroup = (int)Math.Abs((long)GetMachineHash() % (GroupNames.Length - 1)) + 1;
            }
            return _abGroup;
        }
    }

    public static void SetIsNewUser(bool isNewUser)
    {
        if (isNewUser)
        {
            _abGroup = AbGroup;
            PlayerPrefs.SetInt(StringTable2.aaia(462421953), _abGroup);
        }
        else
        {
            // Returning users get the stored group, or 0 when nothing was saved.
            _abGroup = PlayerPrefs.GetInt(StringTable2.aaia(462421953), 0);
        }
        Utility.Console.Log(StringTable2.aaia(462421969) + _abGroup);
        if (CommandLineArguments.HasArguments())
        {
            string overrideGroup = string.Empty;
            CommandLineArguments.GetValue(StringTable2.aaia(462421985), out overrideGroup);
            if (overrideGroup != null)
            {
                // Convert.ToInt32 throws FormatException when the value is not numeric.
                _abGroup = Convert.ToInt32(overrideGroup);
            }
            Utility.Console.Log(StringTable2.aaia(462422006) + _abGroup);
        }
    }

    private static uint GetMachineHash()
    {
        foreach (NetworkInterface networkInterface in NetworkInterface.GetAllNetworkInterfaces())
        {
            if (networkInterface.OperationalStatus == OperationalStatus.Up)
            {
                byte[] address = networkInterface.GetPhysicalAddress().GetAddressBytes();
                // Only the first interface that is up gets hashed; when none is up the hash is 0,
                // which maps to group 1.
                return Murmur3.MurmurHash3_x86_32(address, (uint)address.Length, 8938176u);
            }
        }
        return 0u;
    }
}
