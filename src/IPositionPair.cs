/*
 * Gets and sets a local position and a world position.
 */
using UnityEngine;

internal interface IPositionPair
{
    Vector3 GetLocalPosition();

    void SetLocalPosition(Vector3 position);

    Vector3 GetWorldPosition();

    void SetWorldPosition(Vector3 position);
}
