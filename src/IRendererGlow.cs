/*
 * Glow settings for a primary and a secondary renderer: intensity, fade, pulse, tint, flicker and
 * shimmer values, some settable, plus three int dispatchers.
 */
using Svelto.ECS.Legacy;
using UnityEngine;

internal interface IRendererGlow
{
    float GetLowIntensity();

    float GetFadeInSpeed();

    void SetFadeInSpeed(float value);

    /// <summary>
    /// Fade-out speed has a getter only, unlike fade-in speed.
    /// </summary>
    float GetFadeOutSpeed();

    float GetPulseRate();

    void SetPulseRate(float value);

    Renderer GetPrimaryRenderer();

    Renderer GetSecondaryRenderer();

    float GetTintStrength();

    float GetTintSpeed();

    void SetTintSpeed(float value);

    float GetFlickerRate();

    float GetFlickerDepth();

    void SetFlickerDepth(float value);

    float GetShimmerRate();

    float GetShimmerDepth();

    /// <summary>
    /// Shimmer rate and depth are read-only; only the shimmer offset can be set.
    /// </summary>
    void SetShimmerOffset(float value);

    Dispatcher<IRendererGlow, int> GetPrimaryEventDispatcher();

    Dispatcher<IRendererGlow, int> GetSecondaryEventDispatcher();

    Dispatcher<IRendererGlow, int> GetTertiaryEventDispatcher();
}
