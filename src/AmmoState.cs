/*
 * Declares one read-only property that hands an ItemDescriptor to callers.
 */
using Simulation;

internal interface AmmoState
{
    ItemDescriptor itemDescriptor { get; }
}
