using System.Collections;
using UnityEngine;

/// <summary>
/// The base of a game mode. It starts disabled; Info enables it when the tutorial ends.
/// </summary>
public abstract class Game : MonoBehaviour
{
    public Fly fly;
    public GameObject cam;
    public int highscore;
    public GameObject pauseMenu, pauseButton, overlayUI, gameOverUI, explosion, target, events;
    public CardboardHead head;
    public AudioClip sound;
    public AudioSource source;

    protected void Start()
    {
        StartCoroutine(startCountdown());
    }

    public abstract void startFly();
    public abstract void startExplosion();
    public abstract void pause();
    public abstract void resume();
    protected abstract IEnumerator startCountdown();

    protected IEnumerator playMusic(string name, float delay)
    {
        yield return new WaitForSeconds(delay);
        source.clip = Resources.Load<AudioClip>("Sounds/" + name);
        source.Play();
    }

    /// <summary>
    /// Shows the game-over screen while the explosion plays, then an ad or the fade to the menu.
    /// </summary>
    protected IEnumerator gameOver(string game)
    {
        gameOverUI.SetActive(true);
        yield return new WaitForSeconds(3.08f);
        ImmersvController.control.ShowImmersvAd();
    }
}
