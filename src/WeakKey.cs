/// <summary>
/// Wraps an object in a weak reference so it can serve as an equality key without keeping it alive.
/// The target's hash is taken at construction and cached, and both Equals overloads defer to the ==
/// operator, which matches two keys only while both targets are alive and are the same reference.
/// </summary>
internal sealed class WeakKey<T0> : System.IEquatable<WeakKey<T0>> where T0 : class {
    private int hashCode;
    private System.WeakReference reference;
    public WeakKey(T0 target) {
        this.reference = new System.WeakReference(target);
        // Cached now so the hash stays stable after collection.
        this.hashCode = target.GetHashCode();
    }

    public bool IsTargetAlive() {
        return this.reference.IsAlive;
    }

    public T0 GetTarget() {
        return (T0)this.reference.Target;
    }

    public override bool Equals(object other) {
        if (other is WeakKey<T0>) {
            return this.Equals((WeakKey<T0>)other);
        }
        return false;
    }

    public bool Equals(WeakKey<T0> other) {
        return this == other;
    }

    public override int GetHashCode() {
        return this.hashCode;
    }

    public static bool operator ==(WeakKey<T0> left, WeakKey<T0> right) {
        if ((object)left == null || (object)right == null) {
            return (object)left == (object)right;
        }
        // Cheap hash check before reading either weak target.
        if (left.hashCode != right.hashCode) {
            return false;
        }
        T0 leftTarget = (T0)left.reference.Target;
        T0 rightTarget = (T0)right.reference.Target;
        // Once either target is collected, keys compare unequal.
        if (leftTarget == null || rightTarget == null) {
            return false;
        }
        // Reference comparison, since T0 is only constrained to class.
        return leftTarget == rightTarget;
    }

    public static bool operator !=(WeakKey<T0> left, WeakKey<T0> right) {
        return !(left == right);
    }
}
