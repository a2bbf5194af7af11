using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a full-screen image to black (direction 1) or back to clear (-1).
/// </summary>
public class Fading : MonoBehaviour
{
    public Image fadeImage;
    public float fadeSpeed = 0.8f;
    private float alpha;
    private int fadeDir = -1;

    void Update()
    {
        alpha = Mathf.Clamp01(alpha + fadeDir * fadeSpeed * Time.deltaTime);
        fadeImage.color = new Color(0, 0, 0, alpha);
    }

    /// <summary>Returns the seconds the fade takes.</summary>
    public float BeginFade(int direction)
    {
        fadeDir = direction;
        return 1 / fadeSpeed;
    }
}
