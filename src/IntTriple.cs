/// <summary>
/// Triple of ints that is read-only from outside. The constructor sets all three through private
/// setters, with z defaulting to 0, and the public getters are the only way to read them.
/// </summary>
internal struct IntTriple
{
    private int x;
    private int y;
    private int z;

    public IntTriple(int x, int y, int z = 0)
        : this()
    {
        this.SetX(x);
        this.SetY(y);
        this.SetZ(z);
    }

    public int GetX()
    {
        return this.x;
    }

    private void SetX(int value)
    {
        this.x = value;
    }

    public int GetY()
    {
        return this.y;
    }

    private void SetY(int value)
    {
        this.y = value;
    }

    public int GetZ()
    {
        return this.z;
    }

    private void SetZ(int value)
    {
        this.z = value;
    }
}
