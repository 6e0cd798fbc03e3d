/*
 * Get and set pairs for five movement values: speed, position vector, distance, height and delay.
 */
using UnityEngine;

internal interface IMovementConfig
{
    float GetSpeed();

    void SetSpeed(float value);

    Vector3 GetPosition();

    void SetPosition(Vector3 value);

    float GetDistance();

    void SetDistance(float value);

    float GetHeight();

    void SetHeight(float value);

    float GetDelay();

    void SetDelay(float value);
}
