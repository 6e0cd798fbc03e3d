/*
 * Exposes a float acceleration that callers can both read and write.
 */
using Simulation;
using UnityEngine;

internal interface IAccelerationSetting
{
    float acceleration { get; set; }
}
