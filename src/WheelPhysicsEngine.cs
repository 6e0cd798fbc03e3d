/*
 * Runs wheel handling on each physics tick for every VehicleWheelNode. For nodes owned by the
 * local player or AI, it recomputes the force point and the machine side. If the machine is not
 * destroyed, it also updates ground contact and slope scalar, sets sideways friction and brake
 * torque, and applies the pending forces. UpdateGrounded must precede ApplyForces, which reads the
 * grounded wheel count and slope scalar it stores. ApplyForces runs after UpdateFriction, so its
 * zero brake torque at rest overrides the friction step's value.
 */
using Simulation;
using Svelto.DataStructures;
using Svelto.ECS;
using Svelto.IoC;
using Svelto.Ticker;
using UnityEngine;

internal sealed class WheelPhysicsEngine : IEngine, IQueryableNodeEngine, IPhysicallyTickable, ITickableBase
{
    #region Injections

    [Inject]
    internal PhysicsSettingsProvider PhysicsSettings
    {
        private get
        {
            return _physicsSettings;
        }
        set
        {
            _physicsSettings = value;
        }
    }

    public IEngineNodeDB nodesDB { private get; set; }

    #endregion

    #region IPhysicallyTickable

    public void PhysicsTick(float deltaSec)
    {
        FasterReadOnlyListCast<INode, VehicleWheelNode> nodes = nodesDB.QueryNodes<VehicleWheelNode>();

        for (int i = 0; i < nodes.Count; i++)
        {
            VehicleWheelNode node = nodes[i];

            if (node.ownerComponent.IsLocalPlayer() || node.ownerComponent.IsAiControlled())
            {
                UpdateForcePoint(node);

                if (!node.machineStateComponent.IsDestroyed())
                {
                    UpdateGrounded(node);
                    UpdateFriction(node);
                    ApplyForces(node);
                }
            }

            // Cleared for every node, including skipped or destroyed ones, so a pending force is
            // applied on at most one tick.
            node.forceComponent.pendingForce = Vector3.zero;
            node.forceComponent.pendingVelocityChangeForce = Vector3.zero;
        }
    }

    #endregion

    #region Wheel Physics

    /// <summary>
    /// Stopped or turning machines keep the stopped stiffness and a brake torque of 10000.
    /// Otherwise stiffness blends toward the moving value by speed over 35% of max speed. With
    /// stopped 1, moving 2, max speed 20 and speed 3.5, the factor is 3.5 / 7 = 0.5, giving
    /// stiffness 1.5 and brake torque 0.
    /// </summary>
    void UpdateFriction(VehicleWheelNode node)
    {
        float stiffness = node.frictionStiffnessComponent.stoppedFrictionStiffness;
        float brakeTorque = 10000f;

        if (!node.stoppedComponent.stopped && !node.turningComponent.turning)
        {
            float speedFactor = node.rigidbodyComponent.rb.velocity.magnitude / (node.speedComponent.maxSpeed * 0.35f);
            speedFactor = Mathf.Clamp01(speedFactor);

            float stiffnessRange = node.frictionStiffnessComponent.movingFrictionStiffness - node.frictionStiffnessComponent.stoppedFrictionStiffness;
            stiffnessRange *= speedFactor;
            stiffness += stiffnessRange;
            brakeTorque = 0f;
        }

        FasterList<WheelColliderData> wheels = node.wheelsComponent.wheelColliders;
        for (int i = 0; i < wheels.Count; i++)
        {
            WheelCollider wheel = wheels[i].wheelCollider;
            if (wheel != null)
            {
                // WheelFrictionCurve is a struct, so the copy is edited and assigned back to take
                // effect.
                WheelFrictionCurve friction = wheel.sidewaysFriction;
                friction.stiffness = stiffness;
                wheel.sidewaysFriction = friction;
                wheel.brakeTorque = brakeTorque;
            }
        }
    }

    /// <summary>
    /// The offset points from the force point to the centre of mass. The side is recomputed only
    /// when its squared length differs from the stored squared distance by more than 0.05. For
    /// example, a stored distance of 0.5 gives 0.25; a new squared length of 0.32 differs by 0.07
    /// and triggers a recompute.
    /// </summary>
    void UpdateForcePoint(VehicleWheelNode node)
    {
        Vector3 centerOfMass = node.rigidbodyComponent.rb.worldCenterOfMass;
        Vector3 forcePointPosition = node.forcePointComponent.forcePointTransform.position;
        Vector3 offset = centerOfMass - forcePointPosition;

        SetForcePointHeight(node, offset);

        float distanceChange = offset.sqrMagnitude - node.centerOffsetComponent.distance * node.centerOffsetComponent.distance;
        if (Mathf.Abs(distanceChange) > 0.05f)
        {
            UpdateMachineSide(node, offset);
        }
    }

    void UpdateGrounded(VehicleWheelNode node)
    {
        FasterList<WheelColliderData> wheels = node.wheelsComponent.wheelColliders;
        bool grounded = false;
        int groundedWheelCount = 0;

        for (int i = 0; i < wheels.Count; i++)
        {
            WheelCollider wheel = wheels[i].wheelCollider;
            if (wheel != null && wheel.isGrounded)
            {
                grounded = true;
                groundedWheelCount++;
            }
        }

        GroundContactState groundState = node.groundComponent;
        groundState.grounded = grounded;
        groundState.groundedWheelCount = groundedWheelCount;

        UpdateSlopeScalar(node);
    }

    void UpdateSlopeScalar(VehicleWheelNode node)
    {
        FasterList<WheelColliderData> wheels = node.wheelsComponent.wheelColliders;
        Vector3 groundNormal = Vector3.zero;
        int groundedWheelCount = node.groundComponent.groundedWheelCount;

        for (int i = 0; i < wheels.Count; i++)
        {
            WheelCollider wheel = wheels[i].wheelCollider;
            if (wheel != null && wheel.GetGroundHit(out _wheelHit) && _wheelHit.collider != null)
            {
                groundNormal += _wheelHit.normal;
            }
        }

        groundNormal /= groundedWheelCount;

        float slopeScalar = 1f;
        IFrictionSettings frictionSettings = node.frictionSettings;
        float slopeAngle = Vector3.Angle(groundNormal, Vector3.up);

        // Angles at or above angleWithMinFriction give minFrictionScalar, and angles at or below
        // angleWithMaxFriction keep 1. Between them the scalar blends linearly: with limits 20 and
        // 40, a minimum scalar of 0.2 and an angle of 30, blend is 0.5 and the scalar is 0.1 + 0.5
        // = 0.6.
        if (slopeAngle >= frictionSettings.angleWithMinFriction)
        {
            slopeScalar = frictionSettings.minFrictionScalar;
        }
        else if (slopeAngle > frictionSettings.angleWithMaxFriction)
        {
            float maxFrictionAngle = frictionSettings.angleWithMaxFriction;
            float blend = (slopeAngle - maxFrictionAngle) / (frictionSettings.angleWithMinFriction - maxFrictionAngle);
            slopeScalar = blend * frictionSettings.minFrictionScalar + (1f - blend) * 1f;
        }

        node.slopeComponent.currentSlopeScalar = slopeScalar;
    }

    /// <summary>
    /// Adding offset.y lifts or lowers the force point to the centre of mass height while keeping
    /// the transform's horizontal position.
    /// </summary>
    void SetForcePointHeight(VehicleWheelNode node, Vector3 offset)
    {
        Vector3 forcePointOffset = new Vector3(0f, offset.y, 0f);
        node.forcePointComponent.forcePointOffset = forcePointOffset;
        node.forcePointComponent.forcePoint = node.forcePointComponent.forcePointTransform.position + node.forcePointComponent.forcePointOffset;
    }

    /// <summary>
    /// Beyond 0.2 from the force point, the sign of the offset along the body's right axis chooses
    /// Right or Left, and a dot of exactly zero leaves the side unchanged. At 0.2 or less the side
    /// is Center. The stored distance becomes the reference for the next threshold check.
    /// </summary>
    void UpdateMachineSide(VehicleWheelNode node, Vector3 offset)
    {
        float sideDot = Vector3.Dot(offset, node.rigidbodyComponent.rb.transform.right);
        float distance = offset.magnitude;

        if (distance > 0.2f)
        {
            if (sideDot > 0f)
            {
                node.sideComponent.machineSide = MachineSide.Right;
            }
            else if (sideDot < 0f)
            {
                node.sideComponent.machineSide = MachineSide.Left;
            }
        }
        else
        {
            node.sideComponent.machineSide = MachineSide.Center;
        }

        node.centerOffsetComponent.distance = distance;
    }

    /// <summary>
    /// Both forces are scaled by the slope scalar and used only with at least one grounded wheel.
    /// The positional force needs a magnitude above 0.1. When the body moves slower than 0.1, every
    /// wheel gets zero brake torque and a tiny motor torque. Turning raises the force by 20%. The
    /// velocity change ignores mass and is added whenever grounded.
    /// </summary>
    void ApplyForces(VehicleWheelNode node)
    {
        Vector3 force = node.forceComponent.pendingForce * node.slopeComponent.currentSlopeScalar;
        Vector3 velocityChange = node.forceComponent.pendingVelocityChangeForce * node.slopeComponent.currentSlopeScalar;
        Rigidbody rigidbody = node.rigidbodyComponent.rb;

        if (node.groundComponent.groundedWheelCount > 0)
        {
            if (force.sqrMagnitude > 0.01f)
            {
                if (rigidbody.velocity.sqrMagnitude < 0.01f)
                {
                    FasterList<WheelColliderData> wheels = node.wheelsComponent.wheelColliders;
                    for (int i = 0; i < wheels.Count; i++)
                    {
                        WheelCollider wheel = wheels[i].wheelCollider;
                        if (wheel != null)
                        {
                            wheel.brakeTorque = 0f;
                            wheel.motorTorque = 1e-06f;
                        }
                    }
                }

                if (node.turningComponent.turning)
                {
                    force *= 1.2f;
                }

                rigidbody.AddForceAtPosition(force, node.forcePointComponent.forcePoint);
            }

            rigidbody.AddForce(velocityChange, ForceMode.VelocityChange);
        }
    }

    #endregion

    #region Private Members

    PhysicsSettingsProvider _physicsSettings;
    WheelHit _wheelHit = default(WheelHit);

    #endregion
}
