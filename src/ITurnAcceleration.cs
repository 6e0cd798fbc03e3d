/*
 * Holds a float turn acceleration that callers can both read and write.
 */
using UnityEngine;

internal interface ITurnAcceleration
{
    float turnAcceleration { get; set; }
}
