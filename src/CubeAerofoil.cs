using Svelto.IoC;
using UnityEngine;

/// <summary>
/// A wing or rudder cube: registers with the aerofoil controller of its rigidbody while it exists
/// (a cube on no body, as one spawned into the cube world, has none), and is switched off with the
/// rest when the controller says so.
/// </summary>
internal sealed class CubeAerofoil : MonoBehaviour, IFunctionalsToggle
{
	/// <summary>
	/// A wing adds lift; any other aerofoil (a rudder) adds carry capacity.
	/// </summary>
	public bool iAmAWing = true;
	public float maxCarryingMass;
	public float horizontalCarryingMassScale = 1f;
	public float angularDragMax;
	public float optimumVelocity;
	public float numAerofoilsForMaxAngularDrag = 1f;
	public DiminishingReturns verticalDiminishingReturns = new DiminishingReturns();
	public DiminishingReturns horizontalDiminishingReturns = new DiminishingReturns();

	/// <summary>
	/// Set by the controller: this aerofoil's share of the summed flat distance to the centre of
	/// mass, and the renormalised inverse of that share.
	/// </summary>
	public float COMRatio;
	public float invCOMRatio;

	[Inject]
	internal AerofoilController Controller { private get; set; }

	/// <summary>
	/// The rigidbody of the machine the cube is on.
	/// </summary>
	public Rigidbody RB
	{
		get
		{
			for (Transform node = transform; node != null; node = node.parent)
			{
				Rigidbody body = node.GetComponent<Rigidbody>();
				if (body != null)
					return body;
			}
			return null;
		}
	}

	/// <summary>
	/// The distance to the centre of mass in the horizontal plane.
	/// </summary>
	public float FlatDistanceToCOM()
	{
		Vector3 offset = transform.position - RB.worldCenterOfMass;
		offset.y = 0f;
		return offset.magnitude;
	}

	public void SetFunctionalsEnabled(bool functionalsEnabled)
	{
		enabled = functionalsEnabled;
	}

	void Start()
	{
		if (RB != null)
			Controller.Register(this);
	}

	void OnDestroy()
	{
		Controller.Unregister(this);
	}
}
