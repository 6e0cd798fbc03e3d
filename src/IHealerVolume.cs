/*
 * A healer volume that can be initialised and asked whether it is active. It also reports its
 * position, a cylinder shape and sphere shapes.
 */
using UnityEngine;

internal interface IHealerVolume
{
    void InitHealer();

    bool IsActive();

    Vector3 GetPosition();

    ColliderShape GetCylinder();

    ColliderShape[] GetSpheres();
}
