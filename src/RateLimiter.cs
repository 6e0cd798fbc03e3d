/*
 * Moves a value toward a target one step at a time, capping its speed and easing changes of speed,
 * and tells the caller when the motion has settled. Step keeps the last velocity between calls, so
 * Reset must clear it before starting an unrelated movement.
 */
using System;
using UnityEngine;

internal sealed class RateLimiter
{
    private float _maximumAcceleration;

    private float _maximumVelocity;

    private float _priorVelocity;

    public RateLimiter(float maximumAcceleration, float maximumVelocity)
    {
        this._maximumAcceleration = maximumAcceleration;
        this._maximumVelocity = maximumVelocity;
    }

    public void SetThreshold(float maximumVelocity)
    {
        this._maximumVelocity = maximumVelocity;
    }

    public void Reset()
    {
        this._priorVelocity = 0f;
    }

    /// <summary>
    /// Example with dt 0.1, max acceleration 5, max velocity 2, prior velocity 0, variable 0 and
    /// destination 10: rate is min(10, 5) = 5 and the raw velocity 50 exceeds 2. The velocity is
    /// capped to 2, then eased to 10 * 0.1 + 0 = 1, giving point 0.1. dt must be above zero since
    /// it divides.
    /// </summary>
    public bool Step(float dt, float variable, float destination, out float point)
    {
        bool result = false;
        float difference = variable - destination;
        float rate = Math.Min(1f / dt, this._maximumAcceleration);
        float velocity = -difference * rate;
        if (Math.Abs(velocity) > this._maximumVelocity)
        {
            velocity = this._maximumVelocity * Math.Abs(velocity) / velocity;
            float acceleration = -(this._priorVelocity - velocity) * rate;
            velocity = acceleration * dt + this._priorVelocity;
        }
        else if (Math.Abs(velocity) < 0.25 * this._maximumVelocity && Mathf.Abs(velocity - this._priorVelocity) / dt < 0.18f)
        {
            result = true;
        }
        point = variable + velocity * dt;
        this._priorVelocity = velocity;
        return result;
    }
}
