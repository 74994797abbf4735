/// <summary>
/// A pair of floats; BaseTerrain maps b to x and a to -y.
/// </summary>
public struct EgoPoint2
{
    public float a;
    public float b;

    public EgoPoint2(float a, float b)
    {
        this.a = a;
        this.b = b;
    }
}
