/*
 * Holds a static singleton that other scripts use to track ad readiness and request an ad; when no
 * ad can play, or after one completes through change, it fades the CardboardMain screen and loads
 * the main menu.
 */
using Immersv;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class ImmersvController : MonoBehaviour
{

    public static ImmersvController control;

    public bool ReadyToShowAd;

    void Awake()
    {
        // A later duplicate destroys its own GameObject, so control keeps the first instance.
        if (control == null)
        {
            control = this;
        }
        else if (control != this)
        {
            Destroy(gameObject);
        }
    }

    public void ShowImmersvAd()
    {
        ReadyToShowAd = ImmersvSDK.IsInit;
        if (ReadyToShowAd && ImmersvSDK.Ads.IsAdReady)
        {
            ImmersvSDK.Ads.StartAd();
        }
        else
        {
            StartCoroutine(ChangeLevel());
        }
    }
    public IEnumerator ChangeLevel()
    {
        float fadeTime = GameObject.Find("CardboardMain").GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        SceneManager.LoadScene("Main Menu");
    }
    public void change()
    {
        StartCoroutine(ChangeLevel());
    }
}
