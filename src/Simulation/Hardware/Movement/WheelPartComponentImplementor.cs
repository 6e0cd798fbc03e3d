namespace Simulation.Hardware.Movement
{
    using Svelto.DataStructures;
    using UnityEngine;

    /// <summary>
    /// The state and settings of a wheel part: its wheel colliders (those on its children), the
    /// forces asked of it this step, its grip and slope settings, and what the wheel physics
    /// worked out about it. The force point is the part's own transform.
    /// </summary>
    class WheelPartComponentImplementor : MonoBehaviour
        , IPendingForces
        , IFrictionParams
        , IFrictionSettings
        , IStoppable
        , ITurnState
        , IMaxSpeedLimit
        , IAccelerated
        , IWheelColliderList
        , IForcePointHolder
        , ICenterOffset
        , GroundContactState
        , ISlopeScalar
        , IMachineSideHolder
    {
        public float stoppedFrictionStiffness = 1f;
        public float movingFrictionStiffness = 1f;
        public float angleWithMaxFriction = 30f;
        public float angleWithMinFriction = 60f;
        public float minFrictionScalar = 0.2f;
        public float maxSpeed = 20f;
        public float acceleration = 10f;

        FasterList<WheelColliderData> _wheelColliders;

        public Vector3 pendingForce { get; set; }
        public Vector3 pendingVelocityChangeForce { get; set; }
        public bool stopped { get; set; }
        public bool turning { get; set; }
        public bool previousTurningState { get; set; }
        public Vector3 forcePoint { get; set; }
        public Vector3 forcePointOffset { get; set; }
        public float distance { get; set; }
        public bool grounded { get; set; }
        public int groundedWheelCount { get; set; }
        public float currentSlopeScalar { get; set; }
        public MachineSide machineSide { get; set; }

        float IFrictionParams.stoppedFrictionStiffness { get { return stoppedFrictionStiffness; } }
        float IFrictionParams.movingFrictionStiffness { get { return movingFrictionStiffness; } }
        float IFrictionSettings.angleWithMaxFriction { get { return angleWithMaxFriction; } }
        float IFrictionSettings.angleWithMinFriction { get { return angleWithMinFriction; } }
        float IFrictionSettings.minFrictionScalar { get { return minFrictionScalar; } }
        float IMaxSpeedLimit.maxSpeed { get { return maxSpeed; } }
        float IAccelerated.acceleration { get { return acceleration; } }
        public Transform forcePointTransform { get { return transform; } }

        /// <summary>
        /// Gathered on first use, so colliders added with the part count.
        /// </summary>
        public FasterList<WheelColliderData> wheelColliders
        {
            get
            {
                if (_wheelColliders == null)
                {
                    _wheelColliders = new FasterList<WheelColliderData>();
                    foreach (WheelCollider wheel in GetComponentsInChildren<WheelCollider>())
                        _wheelColliders.Add(new WheelColliderData { wheelCollider = wheel });
                }
                return _wheelColliders;
            }
        }
    }
}
