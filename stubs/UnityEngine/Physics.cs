// Stand-in for the Unity engine's physics (Rigidbody, BoxCollider, WheelCollider, Collision, Physics.Raycast): bodies integrate the forces put on them each physics step; colliders and raycasts answer from box shapes.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode
	{
		Force,
		Acceleration,
		Impulse,
		VelocityChange
	}

	public enum CollisionDetectionMode
	{
		Discrete,
		Continuous
	}

	/// <summary>
	/// Keeps mass, velocities and the forces and torques put on it since the last step; each step
	/// turns them into velocity, damps the turning by the angular drag and moves the transform. No gravity: a body moves
	/// only under the forces it is given. The body turns about its centre of mass with an inertia
	/// equal to its mass. Its grounded wheels push it along their forward axis by their motor
	/// torque, brake it along that axis by their brake torque and hold it against sliding sideways
	/// by their grip; a brake or grip never turns the velocity back.
	/// </summary>
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public float angularDrag = 0.05f;
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public Vector3 centerOfMass;
		public CollisionDetectionMode collisionDetectionMode;

		/// <summary>
		/// The sideways slowing, per second, that a body's wheels of full grip give it on the ground.
		/// </summary>
		const float GroundGrip = 9.81f;

		Vector3 force;
		Vector3 torque;

		public Rigidbody()
		{
			Physics.bodies.Add(this);
		}

		public Quaternion rotation
		{
			get { return transform.rotation; }
			set { transform.rotation = value; }
		}

		public Vector3 worldCenterOfMass
		{
			get { return transform.position + transform.rotation * centerOfMass; }
		}

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			switch (mode)
			{
				case ForceMode.Force:
					this.force += force;
					break;
				case ForceMode.Acceleration:
					this.force += force * mass;
					break;
				case ForceMode.Impulse:
					velocity += force / mass;
					break;
				case ForceMode.VelocityChange:
					velocity += force;
					break;
			}
		}

		/// <summary>
		/// A force away from the centre of mass also turns the body.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
		{
			AddForce(force, mode);
			Vector3 turn = Vector3.Cross(position - worldCenterOfMass, force);
			if (mode == ForceMode.Force)
				torque += turn;
			else
				angularVelocity += turn / mass;
		}

		internal void Step(float deltaTime)
		{
			velocity += force / mass * deltaTime;
			WheelCollider[] wheels = GetComponentsInChildren<WheelCollider>();
			foreach (WheelCollider wheel in wheels)
				if (wheel.isGrounded)
				{
					velocity += wheel.transform.forward * (wheel.motorTorque / wheel.radius / mass * deltaTime);
					velocity -= Resisted(wheel.transform.forward, wheel.brakeTorque / wheel.radius / mass * deltaTime);
					velocity -= Resisted(wheel.transform.right, wheel.sidewaysFriction.stiffness * GroundGrip / wheels.Length * deltaTime);
				}
			angularVelocity += torque / mass * deltaTime;
			force = Vector3.zero;
			torque = Vector3.zero;
			angularVelocity *= Mathf.Clamp01(1f - angularDrag * deltaTime);
			transform.position += velocity * deltaTime;
			float turnRate = angularVelocity.magnitude;
			if (turnRate > 0f)
				transform.rotation = Quaternion.AngleAxis(turnRate * deltaTime * Mathf.Rad2Deg, angularVelocity) * transform.rotation;
		}

		/// <summary>
		/// The part of the velocity along the axis, up to the most a wheel takes off it in a step.
		/// </summary>
		Vector3 Resisted(Vector3 axis, float most)
		{
			return axis * Mathf.Clamp(Vector3.Dot(velocity, axis), -most, most);
		}

		internal override void Copied(GameObject copy)
		{
			base.Copied(copy);
			Physics.bodies.Add(this);
		}
	}

	/// <summary>
	/// A contact between two colliders, as collision callbacks receive it.
	/// </summary>
	public class Collision
	{
	}

	public class Collider : Component
	{
		public bool enabled = true;

		public Collider()
		{
			Physics.colliders.Add(this);
		}

		/// <summary>
		/// The world-space box around the collider.
		/// </summary>
		public virtual Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.zero); }
		}

		/// <summary>
		/// The rigidbody on this object or the nearest parent that has one.
		/// </summary>
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform node = transform; (object)node != null; node = node.parent)
				{
					Rigidbody body = node.GetComponent<Rigidbody>();
					if (body != null)
						return body;
				}
				return null;
			}
		}

		internal virtual bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			return false;
		}

		internal override void Copied(GameObject copy)
		{
			base.Copied(copy);
			Physics.colliders.Add(this);
		}
	}

	/// <summary>
	/// A box of the given size around the given centre, turned with its transform.
	/// </summary>
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		public override Bounds bounds
		{
			get
			{
				Quaternion rotation = transform.rotation;
				Vector3 extents = size * 0.5f;
				Vector3 worldExtents = Vector3.zero;
				for (int axis = 0; axis < 3; axis++)
				{
					Vector3 side = Vector3.zero;
					side[axis] = extents[axis];
					side = rotation * side;
					worldExtents += new Vector3(Mathf.Abs(side.x), Mathf.Abs(side.y), Mathf.Abs(side.z));
				}
				return new Bounds(transform.position + rotation * center, worldExtents * 2f);
			}
		}

		/// <summary>
		/// Slab test in the box's own frame; the normal is the face the ray enters by.
		/// </summary>
		internal override bool Raycast(Vector3 origin, Vector3 direction, float maxDistance, out RaycastHit hit)
		{
			hit = default(RaycastHit);
			Quaternion rotation = transform.rotation;
			Quaternion inverse = Quaternion.Inverse(rotation);
			Vector3 localOrigin = inverse * (origin - transform.position) - center;
			Vector3 localDirection = inverse * direction;
			Vector3 extents = size * 0.5f;
			float near = 0f;
			float far = maxDistance;
			int nearAxis = -1;
			float nearSign = 0f;
			for (int axis = 0; axis < 3; axis++)
			{
				if (Mathf.Abs(localDirection[axis]) < 1E-08f)
				{
					if (localOrigin[axis] < -extents[axis] || localOrigin[axis] > extents[axis])
						return false;
					continue;
				}
				float t1 = (-extents[axis] - localOrigin[axis]) / localDirection[axis];
				float t2 = (extents[axis] - localOrigin[axis]) / localDirection[axis];
				float sign = -1f;
				if (t1 > t2)
				{
					float swap = t1;
					t1 = t2;
					t2 = swap;
					sign = 1f;
				}
				if (t1 > near)
				{
					near = t1;
					nearAxis = axis;
					nearSign = sign;
				}
				far = Mathf.Min(far, t2);
				if (near > far)
					return false;
			}
			if (nearAxis < 0)
				return false;
			Vector3 localNormal = Vector3.zero;
			localNormal[nearAxis] = nearSign;
			hit.distance = near;
			hit.point = origin + direction * near;
			hit.normal = rotation * localNormal;
			hit.collider = this;
			return true;
		}
	}

	public struct WheelFrictionCurve
	{
		public float stiffness;
	}

	public struct WheelHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
	}

	/// <summary>
	/// A wheel touches the ground when a ray straight down its transform, as long as the suspension
	/// plus the radius, meets a collider not of its own body.
	/// </summary>
	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;
		public float motorTorque;
		public float brakeTorque;
		public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { stiffness = 1f };

		public bool isGrounded
		{
			get
			{
				WheelHit hit;
				return GetGroundHit(out hit);
			}
		}

		public override Bounds bounds
		{
			get { return new Bounds(transform.position, Vector3.one * (radius * 2f)); }
		}

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = default(WheelHit);
			RaycastHit rayHit;
			if (!enabled || !Physics.Raycast(transform.position, -transform.up, out rayHit, suspensionDistance + radius, attachedRigidbody))
				return false;
			hit.collider = rayHit.collider;
			hit.point = rayHit.point;
			hit.normal = rayHit.normal;
			return true;
		}
	}

	public static class Physics
	{
		internal static readonly List<Rigidbody> bodies = new List<Rigidbody>();
		internal static readonly List<Collider> colliders = new List<Collider>();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance)
		{
			return Raycast(origin, direction, out hitInfo, maxDistance, null);
		}

		/// <summary>
		/// The nearest hit among the enabled colliders of active objects, leaving out those of the
		/// given body.
		/// </summary>
		internal static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, Rigidbody ignored)
		{
			hitInfo = default(RaycastHit);
			bool found = false;
			Vector3 unit = direction.normalized;
			foreach (Collider collider in colliders)
			{
				if (collider.destroyed || !collider.enabled || !collider.gameObject.activeInHierarchy)
					continue;
				if ((object)ignored != null && ReferenceEquals(collider.attachedRigidbody, ignored))
					continue;
				RaycastHit hit;
				if (collider.Raycast(origin, unit, maxDistance, out hit) && (!found || hit.distance < hitInfo.distance))
				{
					hitInfo = hit;
					found = true;
				}
			}
			return found;
		}

		/// <summary>
		/// One physics step for every live body.
		/// </summary>
		internal static void Simulate(float deltaTime)
		{
			bodies.RemoveAll(body => body.destroyed);
			colliders.RemoveAll(collider => collider.destroyed);
			foreach (Rigidbody body in bodies.ToArray())
				if (body.gameObject.activeInHierarchy)
					body.Step(deltaTime);
		}
	}
}
