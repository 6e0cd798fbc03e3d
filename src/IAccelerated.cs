/*
 * Exposes a float acceleration that callers can only read.
 */
using UnityEngine;

internal interface IAccelerated
{
    float acceleration { get; }
}
