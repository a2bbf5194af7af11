/*
 * Jet mode of Game. A taxi phase pushes the plane forward until it is 600 units in z past its
 * start, then startFly hands control to fly and starts a 300-second countdown shown as m:ss. When
 * time runs out, startExplosion hides the plane, spawns an explosion, saves any new high score
 * under tHighscore and ends the game. pause and resume freeze and restart the flight, place the
 * pause menu in front of the jet and toggle head tracking.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class JetGame : Game {

    public Text text, score, overScore;
    public GameObject overHighscore;
    public Text startText;
    public GameObject flyingPlanes;
    private float timeLeft;
    private bool flying;
    private float start;

    void Start()
    {
        base.Start();
        flyingPlanes.SetActive(true);
        // Taxi distance is measured along world z from here.
        start = fly.transform.position.z;
        flying = false;
        timeLeft = 300f;
        // The high score is stored as a string in PlayerPrefs, and a missing key reads as 0.
        highscore = int.Parse(PlayerPrefs.GetString("tHighscore", "0"));
    }

    void FixedUpdate()
    {
        if (flying)
        {
            // Compared as an int, so the run ends once less than one second remains.
            if ((int)timeLeft <= 0)
            {
                flying = false;
                startExplosion();
            }
            else
            {
                timeLeft -= Time.deltaTime;
                // Example: timeLeft 125.7 truncates to 125, giving 2 minutes and 5 seconds, shown
                // as "2:05".
                text.text = ((int)timeLeft / 60).ToString() + ":" + ((int)timeLeft % 60).ToString("d2");
            }
        }
        else
        {
            // Taxiing runs only while not flying, with the pause menu hidden and time remaining.
            // After the timer ends, timeLeft truncates to 0, so the plane stays put.
            if (!pauseMenu.active && (int)timeLeft > 0)
            {
                fly.transform.position += fly.transform.forward * fly.speed;
                cam.transform.position = fly.transform.position - fly.transform.forward * 37.55f + fly.transform.up * 12;
                if (fly.transform.position.z - start >= 600)
                {
                    startFly();
                }
                else if (fly.transform.position.z - start >= fly.speed * 40 && fly.speed < 6)
                {
                    fly.speed += 0.1f;
                }
            }
        }
    }
    
    public override void startFly()
    {
        fly.enabled = true;
        flying = true;
        pauseButton.SetActive(true);
        timeLeft = 300f;
        StartCoroutine(playMusic("kampfjet", 0.6f));
    }

    public override void startExplosion()
    {
        overScore.text = score.text;
        pauseButton.SetActive(false);
        fly.gameObject.SetActive(false);
        // The field now holds the spawned clone, which is destroyed after 3.08 seconds.
        explosion = Instantiate(explosion);
        explosion.transform.position = fly.transform.position;
        Destroy(explosion, 3.08f);
        if (int.Parse(score.text) > highscore)
        {
            PlayerPrefs.SetString("tHighscore", score.text);
            PlayerPrefs.Save();
            overHighscore.SetActive(true);
        }
        StartCoroutine(gameOver("Jet"));
    }

    public override void pause()
    {
        flying = false;
        StartCoroutine(playMusic("pause", 0f));
        fly.speed = 0;
        pauseButton.SetActive(false);
        overlayUI.SetActive(false);
        // The menu sits 65 units ahead of the jet along its forward axis, then 20 units higher in
        // world y, facing the same way as the jet.
        pauseMenu.transform.position = fly.gameObject.transform.position + fly.gameObject.transform.forward * 65;
        pauseMenu.transform.position = new Vector3(pauseMenu.transform.position.x, pauseMenu.transform.position.y+20, pauseMenu.transform.position.z);
        pauseMenu.transform.rotation = fly.gameObject.transform.rotation;
        pauseMenu.SetActive(true);
        target.SetActive(true);
        events.SetActive(true);
        head.trackRotation = true;
    }

    public override void resume()
    {
        StartCoroutine(playMusic("kampfjet", 0f));
        flying = true;
        head.trackRotation = false;
        head.transform.rotation = Quaternion.identity;
        target.SetActive(false);
        events.SetActive(false);
        pauseMenu.SetActive(false);
        overlayUI.SetActive(true);
        // Resuming always sets speed back to 6, whatever it was before the pause.
        fly.speed = 6;
        pauseButton.SetActive(true);
    }

    /// <summary>
    /// After a one-second delay it plays the countdown sound, then shows four prompts over about
    /// 4.4 seconds and clears the text.
    /// </summary>
    protected override IEnumerator startCountdown()
    {
        yield return new WaitForSeconds(1);
        sound = Resources.Load<AudioClip>("Sounds/countdown");
        source.clip = sound;
        source.Play();
        startText.text = "Keep your head still!";
        yield return new WaitForSeconds(1.1f);
        startText.text = "Look straight!";
        yield return new WaitForSeconds(1.1f);
        startText.text = "Get ready!";
        yield return new WaitForSeconds(1.2f);
        startText.text = "take off!";
        yield return new WaitForSeconds(1f);
        startText.text = string.Empty;
    }
}
