/*
 * Runs a ten-second intro before enabling game. For the first five seconds it swaps the up and
 * down hints, highlighting one arrow image at a time. From five to ten seconds it rocks head back
 * and forth and shows the matching left or right label. After ten seconds it enables game,
 * disables itself and swaps infoCanvas for overlayUI.
 */
using UnityEngine;
using UnityEngine.UI;

public class Info : MonoBehaviour {

	public Sprite activeImg, normalImg;
	public GameObject upText, downText;
	public Game game;
	public Image up, down;
	public Text infoText;
	public GameObject head, leftText, rightText, infoCanvas, overlayUI;
    private float startTime, changeTime;
    private bool dir;

    void Start () {
        startTime = Time.time;
        changeTime = 1;
        dir = false;
    }

    void FixedUpdate ()
    {
        // changeTime starts at 1 and grows by one per swap, so swaps fire once elapsed time passes
        // 1, 2, 3 and 4 seconds: four swaps in all.
        if (Time.time-startTime<=5) { 
        if (Time.time-startTime>changeTime)
            {
                if (!upText.active) {
                    upText.SetActive(true);
                    up.sprite = activeImg;
                    down.sprite = normalImg;
                    downText.SetActive(false);
                    changeTime+=1;
                }
                else
                {
                    downText.SetActive(true);
                    down.sprite = activeImg;
                    up.sprite = normalImg;
                    upText.SetActive(false);
                    changeTime+=1;
                }
            }
        }
        else
        {
            infoText.text = "Rotate your Head to fly a curve";
            upText.SetActive(false);
            downText.SetActive(false);
            up.enabled=false;
            down.enabled=false;
            if (!dir)
            {
                head.transform.Rotate(0, 0, 1.5f);
                leftText.SetActive(true);
                rightText.SetActive(false);
            }
            else
            {
                head.transform.Rotate(0, 0, -1.5f);
                rightText.SetActive(true);
                leftText.SetActive(false);
            }
            // localRotation.z is a quaternion component, not degrees. For a pure z rotation, 0.45
            // is roughly 53 degrees, and the head turns 1.5 degrees per physics step between the
            // two limits.
            if(head.transform.localRotation.z>=0.45f)
            {
                dir = true;
            }
            if (head.transform.localRotation.z <= -0.45f)
            {
                dir = false;
            }
            // Until this point the text and hiding above repeat on every step.
            if (Time.time - startTime > 10)
            {
                game.enabled = true;
                enabled = false;
                infoCanvas.SetActive(false);
                overlayUI.SetActive(true);
            }
        }
    }
}
