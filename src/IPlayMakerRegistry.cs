/*
 * Receives a registration callback and passes it each request Type together with its
 * IPlayMakerDataRequest handler.
 */
using System;
using UnityEngine;
using System.Runtime.CompilerServices;

internal interface IPlayMakerRegistry
{
    void RegisterPlayMakerRequests(Action<Type, Action<IPlayMakerDataRequest>> registerRequest);
}
