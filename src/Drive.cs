/*
 * Each physics step moves forward and yaws left, driving in a circle.
 */
using UnityEngine;

public class Drive : MonoBehaviour
{
    void FixedUpdate()
    {
        transform.Translate(0, 0, 2);
        transform.Rotate(0, -1, 0);
    }
}
