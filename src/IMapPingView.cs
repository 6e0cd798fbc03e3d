/*
 * A map ping view component. It reads initial colour, scale, camera distance and two percentages,
 * and sets scale, colour with outline, and label.
 */
using Svelto.ES.Legacy;
using UnityEngine;

internal interface IMapPingView : IComponent
{
    Color GetMapPingInitialColor();

    Vector3 GetMapPingInitialScale();

    float GetCameraDistance();

    float GetDecresingColorPercentage();

    float GetScalingUpPercentage();

    void SetMapPingScale(Vector3 scale);

    void SetMapPingColor(Color color, Color outlineColor);

    void SetMapPingLabel(string label);
}
