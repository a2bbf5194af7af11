/*
 * Spins the medal each physics step; any trigger contact scores it once and hides it.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CollectMedal : MonoBehaviour
{
    public Text score;
    public Sounds sounds;

    void FixedUpdate()
    {
        transform.Rotate(0, 5, 0);
    }
    void OnTriggerEnter(Collider col)
    {
        // Score text must hold an integer, or int.Parse throws.
        score.text = Convert.ToString(int.Parse(score.text) + 1);
        sounds.PlaySound("Medal");
        gameObject.SetActive(false);
    }
}
