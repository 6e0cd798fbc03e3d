/*
 * Groups getter and setter pairs for five float parameters: minimum speed, maximum speed, spring
 * strength, damping and mass.
 */
using UnityEngine;
using Simulation;

internal interface IFloatProperties
{
    float GetMinSpeed();
    void SetMinSpeed(float speed);
    float GetMaxSpeed();
    void SetMaxSpeed(float speed);
    float GetSpringStrength();
    void SetSpringStrength(float strength);
    float GetDamping();
    void SetDamping(float damping);
    float GetMass();
    void SetMass(float mass);
}
