/*
 * Exposes an array of InputParameter values through a read-only property.
 */
using UnityEngine;

internal interface IParameterList
{
    InputParameter[] parameters { get; }
}
