/*
 * Static random and geometry helpers: a bell-curve-shaped random value, a uniform angle in
 * degrees, and a closest-point search on a segment.
 */
using UnityEngine;

internal sealed class RandomGeometry
{
    private static readonly float InverseSqrtTwoPi = 1f / Mathf.Sqrt(6.2831855f);

    public static float RandomGaussianValue()
    {
        // x is uniform in [0, 2]. The result is 1 minus 2.5 times the standard normal density at
        // x, so x = 0 gives about 0.003 and x = 2 about 0.865.
        float x = UnityEngine.Random.Range(0f, 2f);
        float density = Mathf.Exp(-x * x * 0.5f) * InverseSqrtTwoPi;
        return 1f - density * 2.5f;
    }

    public static float RandomAngle()
    {
        return UnityEngine.Random.Range(0f, 360f);
    }

    /// <summary>
    /// Endpoints equal in x and y return start, which also keeps the division below from dividing by zero.
    /// </summary>
    public static Vector3 ClosestPointOnSegment(Vector3 start, Vector3 end, Vector3 point)
    {
        if (start.x == end.x && start.y == end.y)
        {
            return start;
        }

        // Only x and y are used; point.z is ignored. Example: start (0,0,0), end (2,0,0) and point
        // (3,1,0) give t = 6/4 = 1.5, which is clamped to 1 and returns (2,0,0).
        Vector3 toPoint = point - start;
        Vector3 segment = end - start;
        float lengthSquared = segment.x * segment.x + segment.y * segment.y;
        float projection = toPoint.x * segment.x + toPoint.y * segment.y;
        float t = projection / lengthSquared;

        if (t < 0f)
        {
            t = 0f;
        }
        else if (t > 1f)
        {
            t = 1f;
        }

        return start + segment * t;
    }
}
