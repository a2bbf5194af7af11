/*
 * Initialises the Immersv SDK and, once that succeeds, registers ad handlers and preloads an ad;
 * the handlers report readiness through the ImmersvController singleton and, after an ad finishes,
 * preload the next one and start the fade to the main menu.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Immersv;
using UnityEngine.SceneManagement;

public class ImmersvAd : MonoBehaviour
{

    private const string APPLICATION_ID = "YOUR_APPLICATION_ID";
    private const string PLACEMENT_ID = "YOUR_PLACEMENT_ID";
	// Use this for initialization
	void Start ()
    {
        ImmersvSDK.OnInitSuccess += () =>
        {
            ImmersvSDK.Ads.OnAdReady += () =>
            {
                ImmersvController.control.ReadyToShowAd = true;
            };
            ImmersvSDK.Ads.OnAdComplete += (AdViewResult result) =>
            {
                ImmersvController.control.ReadyToShowAd = false;
                ImmersvSDK.Ads.LoadAd(PLACEMENT_ID);
                ImmersvController.control.change();
            };
            ImmersvSDK.Ads.LoadAd(PLACEMENT_ID);
        };
        // Init is called last so the success handler is already subscribed when it fires.
        ImmersvSDK.Init(APPLICATION_ID);
    }
    IEnumerator ChangeLevel()
    {
        float fadeTime = GameObject.Find("CardboardMain").GetComponent<Fading>().BeginFade(1);
        yield return new WaitForSeconds(fadeTime);
        SceneManager.LoadScene("Main Menu");
    }


}
