/*
 * A component effect with a fade-in flag, a priority and a duration, executed for a
 * WorldSwitchMode.
 */
using Svelto.ES.Legacy;

internal interface IWorldSwitchEffect : IComponent
{
    bool FadeIn { get; }

    int Priority { get; }

    float Duration { get; }

    void Execute(WorldSwitchMode mode);
}
