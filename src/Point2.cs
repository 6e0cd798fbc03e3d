/// <summary>
/// Mutable float pair; the second constructor copies another point's coordinates.
/// </summary>
internal class Point2
{
    public float X;
    public float Y;

    public Point2(float x, float y)
    {
        X = x;
        Y = y;
    }

    public Point2(Point2 other)
    {
        X = other.X;
        Y = other.Y;
    }
}
