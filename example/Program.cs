// Does the host's part: builds the jet scene and runs Unity's frame loop until a scene is loaded.
// It acts as the player (the headset, the pause button) and as physics (the medals' triggers).
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

var scene = new JetScene();
JetGame game = scene.game;
Text[] texts = { scene.info.infoText, game.startText, game.text, game.score, game.overScore };
var shown = new string[texts.Length];
bool highscoreShown = false;
for (int step = 1; SceneManager.loadedScene == null; step++)
{
    Engine.Step();
    if (step == 1500) Cardboard.orientation = Quaternion.Euler(0, 0, 20);
    if (step == 1600) Cardboard.orientation = Quaternion.identity;
    if (step == 2000) game.pause();
    if (step == 2250) game.resume();
    foreach (CollectMedal medal in scene.medals)
        if (medal.gameObject.active && scene.jetObject.transform.position.z >= medal.transform.position.z)
            medal.gameObject.SendMessage("OnTriggerEnter", scene.jetCollider);
    for (int i = 0; i < texts.Length; i++)
    {
        // The timer is shown once a minute.
        if (texts[i].text == shown[i] || texts[i] == game.text && !texts[i].text.EndsWith(":00")) continue;
        shown[i] = texts[i].text;
        Console.WriteLine($"{Time.time,6:F2}s {texts[i].name}: {texts[i].text}");
    }
    if (game.overHighscore.activeInHierarchy && !highscoreShown)
        Console.WriteLine($"{Time.time,6:F2}s New highscore: {highscoreShown = true}");
    if (step == 1 || step == 2000 || step % 3000 == 0)
        Console.WriteLine($"{Time.time,6:F2}s Jet at {scene.jetObject.transform.position}");
}
Console.WriteLine($"{Time.time,6:F2}s Scene loaded: {SceneManager.loadedScene}");
