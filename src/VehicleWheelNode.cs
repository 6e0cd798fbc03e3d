using Svelto.ECS;

/// <summary>
/// The components of a wheel part the wheel physics works on.
/// </summary>
internal sealed class VehicleWheelNode : NodeWithID
{
	/// <summary>
	/// All these components belong to the one wheel entity this node's ID names.
	/// </summary>
	public ICountedState ownerComponent;
	public IStatusProvider machineStateComponent;
	public IMovementPartRigidbody rigidbodyComponent;
	public IPendingForces forceComponent;
	public IFrictionParams frictionStiffnessComponent;
	public IFrictionSettings frictionSettings;
	public IStoppable stoppedComponent;
	public ITurnState turningComponent;
	public IMaxSpeedLimit speedComponent;
	public IWheelColliderList wheelsComponent;
	public IForcePointHolder forcePointComponent;
	public ICenterOffset centerOffsetComponent;
	public GroundContactState groundComponent;
	public ISlopeScalar slopeComponent;
	public IMachineSideHolder sideComponent;
}
