using UnityEngine;

/// <summary>
/// Steers by the headset: rolling the head turns left or right, looking up or down climbs or
/// dives. Turns grow with speed, so at speed 0 the object holds still.
/// </summary>
public abstract class Fly : MonoBehaviour
{
    public GameObject cam;
    public float speed;

    void FixedUpdate()
    {
        // x and z of the orientation are sin(angle/2) of pitch and roll; a roll to the left (+z)
        // turns left (-y).
        Quaternion head = Cardboard.orientation;
        transform.Rotate(head.x * speed, -head.z * speed, 0);
        transform.Translate(0, 0, speed);
        moveCam();
    }

    public abstract void moveCam();
}
