using System.Collections.Generic;
using Simulation.Hardware.Weapons;

/// <summary>
/// Compares TargetType by value. The hash is the enum's integer, so distinct values never collide.
/// </summary>
internal struct TargetTypeComparer : IEqualityComparer<TargetType> {
    public bool Equals(TargetType x, TargetType y) {
      return x == y;
    }

    public int GetHashCode(TargetType targetType) {
      return (int) targetType;
    }
}
