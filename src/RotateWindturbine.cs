/*
 * Spins the object 2 degrees per physics step about its forward axis, around a point 2165.8 units
 * up, scaled by the parent's x scale.
 */
using UnityEngine;

public class RotateWindturbine : MonoBehaviour {

    private Vector3 pivot;

    void FixedUpdate () {
        pivot = this.transform.position + this.transform.up * 2165.8f * transform.parent.localScale.x;
        this.transform.RotateAround(pivot, this.transform.forward, 2);
    }
}
