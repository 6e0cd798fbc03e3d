/*
 * Getter and setter pairs for a target's position, rotation and scale as Vector3 values, plus a
 * float weight. The rotation is passed as a Vector3 and not as a Quaternion.
 */
using UnityEngine;
using Simulation;
using Simulation.Hardware.Weapons;
using Simulation.Hardware.Movement;

internal interface ITargetTransform
{
    Vector3 GetTargetPosition();
    void SetTargetPosition(Vector3 position);
    Vector3 GetTargetRotation();
    void SetTargetRotation(Vector3 rotation);
    Vector3 GetTargetScale();
    void SetTargetScale(Vector3 scale);
    float GetTargetWeight();
    void SetTargetWeight(float weight);
}
