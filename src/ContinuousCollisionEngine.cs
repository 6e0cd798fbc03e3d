/// <summary>
/// Each physics tick, switches the local player's rigidbody between continuous and discrete
/// collision detection by how far it moves in that tick. Add keeps only a node owned by the local
/// player, replacing any earlier one, and Remove clears it when that same node leaves.
/// </summary>
internal sealed class ContinuousCollisionEngine : Svelto.ECS.SingleNodeEngine<PhysicsNode>, Svelto.ECS.IEngine, Svelto.ECS.IQueryableNodeEngine, Svelto.Ticker.IPhysicallyTickable, Svelto.Ticker.ITickableBase {
    private PhysicsNode _node;
    private Svelto.ECS.IEngineNodeDB _nodesDB;

    public Svelto.ECS.IEngineNodeDB GetNodesDB() {
        return _nodesDB;
    }

    public Svelto.ECS.IEngineNodeDB nodesDB {
        set {
            _nodesDB = value;
        }
    }

    public void PhysicsTick(float deltaTime) {
        if (_node != null) {
            UpdateCollisionMode(_node, deltaTime);
        }
    }

    private void UpdateCollisionMode(PhysicsNode node, float deltaTime) {
        UnityEngine.Rigidbody body = node.rigidbodyComponent.rb;
        if (body != null) {
            float speed = body.velocity.magnitude;
            float distance = speed * deltaTime;
            // Moving more than one unit per tick selects Continuous: at speed 60 and deltaTime
            // 0.02 the distance is 1.2; at speed 40 it is 0.8, which gives Discrete. The mode is
            // only written when it differs.
            if (distance > 1f) {
                if (body.collisionDetectionMode != UnityEngine.CollisionDetectionMode.Continuous) {
                    body.collisionDetectionMode = UnityEngine.CollisionDetectionMode.Continuous;
                }
            } else if (body.collisionDetectionMode != UnityEngine.CollisionDetectionMode.Discrete) {
                body.collisionDetectionMode = UnityEngine.CollisionDetectionMode.Discrete;
            }
        }
    }

    protected override void Add(PhysicsNode node) {
        if (node.ownerComponent.IsLocalPlayer()) {
            _node = node;
        }
    }

    protected override void Remove(PhysicsNode node) {
        if (_node == node) {
            _node = null;
        }
    }
}
