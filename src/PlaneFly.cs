/*
 * Moves the object forward by speed each physics step while turning it radius degrees about world
 * up.
 */
using UnityEngine;

public class PlaneFly : MonoBehaviour {

    public float radius, speed;

    void FixedUpdate () {
        this.transform.Translate(0, 0, speed);
        this.transform.RotateAround(this.transform.position, Vector3.up, radius);
    }
}
