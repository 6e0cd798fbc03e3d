/*
 * Adds and removes OverclockLevelView instances.
 */
using Simulation;

internal interface IOverclockViewRegistry
{
    void AddOverclockView(OverclockLevelView view);

    void RemoveOverclockView(OverclockLevelView view);
}
