// Stands in for the third-party on-screen joystick asset, which no registry serves. The host hands
// it the drag point and the release; the axes are the drag's offset from the stick's centre over
// its radius, at most 1 long.
using UnityEngine;

public class Joystick : MonoBehaviour
{
    public float radius = 100f;
    Vector2 input;

    public float Horizontal => input.x;
    public float Vertical => input.y;

    public void Drag(Vector2 point)
    {
        input = (point - (Vector2)transform.position) / radius;
        if (input.magnitude > 1)
        {
            input = input / input.magnitude;
        }
    }

    public void Release()
    {
        input = Vector2.zero;
    }
}
