/*
 * Receives a factory callback that takes an action on an IInputParameterProvider and a Type.
 */
using Svelto.ServiceLayer;
using System;
using Svelto.ECS.Legacy;

internal interface IRequestProvider
{
    void RegisterRequestFactory(Action<System.Action<IInputParameterProvider>, System.Type> factory);
}
