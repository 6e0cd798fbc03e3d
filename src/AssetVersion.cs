/*
 * Bundles a version string with an unsigned offset and length as plain fields.
 */
using System;
using UnityEngine;

internal struct AssetVersion
{

    internal string Version;

    internal uint Offset;

    internal uint Length;
}
