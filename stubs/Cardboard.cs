// Stand-in for the Cardboard headset: its orientation is one Quaternion that whoever drives the
// program (the example, a test) sets.
using UnityEngine;

public static class Cardboard
{
    public static Quaternion orientation = Quaternion.identity;
}

public class CardboardHead : MonoBehaviour
{
    public bool trackRotation;

    void Update()
    {
        if (trackRotation)
            transform.rotation = Cardboard.orientation;
    }
}
