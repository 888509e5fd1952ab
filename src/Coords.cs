/// <summary>
/// Position on the ground plane plus a rotation value.
/// </summary>
public class Coords
{
    //position of triangle
    public float x;
    public float z;

    public float r; //rotation
}
