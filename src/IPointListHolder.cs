/*
 * Exposes a list of Vector3 points and a dispatcher carrying an int.
 */
using Svelto.DataStructures;
using Svelto.ECS.Legacy;
using UnityEngine;

internal interface IPointListHolder
{
    FasterList<Vector3> GetPointList();

    Dispatcher<IPointListHolder, int> GetCountDispatcher();
}
