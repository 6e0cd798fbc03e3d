using System;
using UnityEngine;
using Fabric;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Runtime.CompilerServices;
using PlayMaker;

internal interface IPlayMakerRegistry
{
    /// <summary>
    /// The implementer calls registerRequest once per request type, pairing each Type with its
    /// handler.
    /// </summary>
    void RegisterPlayMakerRequests(Action<Type, Action<IPlayMakerDataRequest>> registerRequest);
}
