/*
 * Returns input parameters as whatever type T the caller chooses, through one generic method.
 */
using UnityEngine;
using System.Collections;
using Svelto.DataStructures;
using Svelto.ECS.Legacy;
using Svelto.Context;
using FasterList = Svelto.DataStructures.FasterList<System.Collections.IEnumerator>;

internal interface IInputParameterProvider
{
    T GetInputParameters<T>();
}
