/*
 * Reads network state from a Unity BitStream.
 */
using UnityEngine;

internal interface INetworkStateReader
{
    void ReadNetworkState(BitStream stream);
}
