using UnityEngine;

/// <summary>
/// Three objects and one offset value are exposed read-only.
/// </summary>
internal interface RailGraphicsSettings
{
    GameObject GetPrimaryObject();

    GameObject GetSecondaryObject();

    GameObject GetTertiaryObject();

    float GetOffsetValue();
}
