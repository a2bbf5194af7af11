using System;
using Immersv;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine, the ad SDK and the game hold static state: one test at a time, each on a fresh scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class JetTests
{
    readonly JetScene s;

    public JetTests()
    {
        ImmersvController.control = null;
        s = new JetScene();
    }

    static void Steps(int n)
    {
        for (int i = 0; i < n; i++) Engine.Step();
    }

    static void Until(Func<bool> done)
    {
        for (int i = 0; i < 20000 && !done(); i++) Engine.Step();
        Assert.True(done());
    }

    [Fact]
    public void TutorialSwapsHintsRocksTheHeadThenStartsTheGame()
    {
        Steps(52);
        Assert.True(s.info.upText.active);
        Assert.Same(s.info.activeImg, s.info.up.sprite);
        Steps(50);
        Assert.True(s.info.downText.active);
        Assert.False(s.info.upText.active);
        Assert.Same(s.info.normalImg, s.info.up.sprite);
        Steps(160);
        Assert.Equal("Rotate your Head to fly a curve", s.info.infoText.text);
        float min = 0, max = 0;
        for (int i = 0; i < 230; i++, Engine.Step())
        {
            min = Math.Min(min, s.infoHead.transform.localRotation.z);
            max = Math.Max(max, s.infoHead.transform.localRotation.z);
        }
        Assert.True(max >= 0.45f && min <= -0.45f);
        Assert.False(s.game.enabled);
        Steps(10);
        Assert.True(s.game.enabled && !s.info.enabled);
        Assert.False(s.info.infoCanvas.active);
        Assert.True(s.game.overlayUI.active);
        Assert.Equal(5, s.jetObject.transform.position.y);
        Assert.Equal(0, s.jetObject.transform.position.z);
    }

    [Fact]
    public void CountdownPlaysWhileTheJetSpeedsUpAndTakesOffAfter600Units()
    {
        Until(() => s.game.enabled);
        Steps(51);
        Assert.Equal("Keep your head still!", s.game.startText.text);
        Assert.Equal("countdown", s.game.source.clip.name);
        Assert.True(s.game.source.isPlaying);
        Assert.True(s.jet.speed > 0.5f);
        Until(() => s.jet.enabled);
        Assert.InRange(s.jetObject.transform.position.z, 600, 607);
        Assert.True(s.game.pauseButton.active);
        Steps(30);
        Assert.Equal("kampfjet", s.game.source.clip.name);
        Until(() => s.game.startText.text == "");
    }

    [Fact]
    public void HeadsetSteersTheJetAndTheCameraFollows()
    {
        Until(() => s.jet.enabled);
        Cardboard.orientation = Quaternion.Euler(0, 0, 20);
        Steps(30);
        Assert.True(s.jetObject.transform.forward.x < -0.3f);
        Assert.Equal(s.jetObject.transform.rotation, s.rig.transform.rotation);
        Vector3 behind = s.rig.transform.position - s.jetObject.transform.position;
        Assert.True(behind.y > 10 && Math.Abs(behind.x) + Math.Abs(behind.z) < 60);
        Cardboard.orientation = Quaternion.Euler(-20, 0, 0);
        float y = s.jetObject.transform.position.y;
        Steps(10);
        Assert.True(s.jetObject.transform.position.y > y + 5);
    }

    [Fact]
    public void WhenTimeIsUpTheJetExplodesAndABeatenHighscoreIsSaved()
    {
        PlayerPrefs.SetString("tHighscore", "2");
        Until(() => s.jet.enabled);
        Steps(1);
        Assert.Equal("4:59", s.game.text.text);
        s.game.score.text = "3";
        Until(() => s.gameOverUI.active);
        Assert.Equal("0:00", s.game.text.text);
        Assert.Equal("3", s.game.overScore.text);
        Assert.False(s.jetObject.active);
        Assert.NotNull(GameObject.Find("Explosion(Clone)"));
        Assert.Equal("3", PlayerPrefs.GetString("tHighscore", null));
        Assert.True(s.game.overHighscore.active);
        Until(() => SceneManager.loadedScene != null);
        Assert.Equal("Main Menu", SceneManager.loadedScene);
        Assert.Null(GameObject.Find("Explosion(Clone)"));
    }

    [Fact]
    public void AHighscoreThatIsNotBeatenStays()
    {
        PlayerPrefs.SetString("tHighscore", "5");
        Until(() => s.game.enabled);
        Steps(1);
        s.game.score.text = "4";
        s.game.startExplosion();
        Assert.Equal("5", PlayerPrefs.GetString("tHighscore", null));
        Assert.False(s.game.overHighscore.active);
    }

    [Fact]
    public void PauseStopsTheJetInFrontOfTheMenuAndResumeFliesOnAtSpeed6()
    {
        Until(() => s.jet.enabled);
        Steps(40);
        s.game.pause();
        Cardboard.orientation = Quaternion.Euler(0, 0, 20);
        Vector3 at = s.jetObject.transform.position;
        string time = s.game.text.text;
        Steps(100);
        Assert.Equal(at, s.jetObject.transform.position);
        Assert.Equal(time, s.game.text.text);
        Assert.Equal(at + new Vector3(0, 20, 65), s.pauseMenu.transform.position);
        Assert.True(s.pauseMenu.active && !s.game.pauseButton.active && s.game.head.trackRotation);
        Assert.Equal(Cardboard.orientation, s.game.head.transform.rotation);
        Assert.Equal("pause", s.game.source.clip.name);
        Cardboard.orientation = Quaternion.identity;
        s.game.resume();
        Steps(1);
        Assert.Equal(6, s.jet.speed);
        Assert.Equal(Quaternion.identity, s.game.head.transform.rotation);
        Assert.Equal(at.z + 6, s.jetObject.transform.position.z, 3);
        Assert.False(s.pauseMenu.active);
        Assert.True(s.game.pauseButton.active && s.game.overlayUI.active);
    }

    [Fact]
    public void AMedalCountsPlaysItsSoundAndIsGone()
    {
        Steps(1);
        s.medals[0].gameObject.SendMessage("OnTriggerEnter", s.jetCollider);
        Assert.Equal("1", s.game.score.text);
        Assert.Equal("Medal", s.effects.clip.name);
        Assert.False(s.medals[0].gameObject.active);
    }

    [Fact]
    public void CrossingATileEdgeMovesTheFarRowOrColumnToTheNearSide()
    {
        Transform jet = s.jetObject.transform;
        Steps(1);
        jet.position = new Vector3(0, 5, 2100);
        Steps(1);
        Assert.Equal(new Vector3(-6000, 0, 6000), s.tiles[0].transform.position);
        Assert.Equal(new Vector3(-6000, 0, 2000), s.tiles[2].transform.position);
        jet.position = new Vector3(0, 5, 0);
        Steps(1);
        Assert.Equal(new Vector3(-6000, 0, -6000), s.tiles[0].transform.position);
        jet.position = new Vector3(-2100, 5, 0);
        Steps(1);
        Assert.Equal(new Vector3(-10000, 0, -2000), s.tiles[7].transform.position);
        jet.position = new Vector3(0, 5, 0);
        Steps(1);
        Assert.Equal(new Vector3(2000, 0, -2000), s.tiles[7].transform.position);
    }

    [Fact]
    public void SceneryCarAndPlaneCloseTheirCirclesAndTheRotorTurnsAboutItsPivot()
    {
        s.plane.gameObject.transform.parent.gameObject.SetActive(true);
        Transform rotor = s.rotor.transform;
        Vector3 pivot = rotor.position + rotor.up * 21.658f;
        Steps(45);
        Assert.Equal(pivot.x, (rotor.position + rotor.up * 21.658f).x, 3);
        Assert.Equal(pivot.y, (rotor.position + rotor.up * 21.658f).y, 3);
        Assert.Equal(pivot.x + 21.658f, rotor.position.x, 3);
        Steps(315);
        foreach (Transform t in new[] { s.car.transform, s.plane.transform })
            Assert.True(Math.Abs(t.position.x) + Math.Abs(t.position.z) < 0.01f);
    }

    [Fact]
    public void AnAdIsShownWhenReadyThenTheNextLoadsAndTheMenuFollows()
    {
        int completed = 0;
        Steps(1);
        ImmersvSDK.Ads.OnAdComplete += r => completed++;
        ImmersvController.control.ShowImmersvAd();
        Assert.Equal(1, completed);
        Assert.True(ImmersvSDK.Ads.IsAdReady && ImmersvController.control.ReadyToShowAd);
        Until(() => SceneManager.loadedScene == "Main Menu");
    }

    [Fact]
    public void WithoutTheAdSdkTheScreenFadesToTheMenuAndASecondControllerGoes()
    {
        s.ads.GetComponent<ImmersvAd>().enabled = false;
        new GameObject("Ads2").AddComponent<ImmersvController>();
        Steps(1);
        Assert.Null(GameObject.Find("Ads2"));
        Assert.Same(s.ads, ImmersvController.control.gameObject);
        ImmersvController.control.ShowImmersvAd();
        Steps(31);
        Assert.Equal(0.5f, s.fade.color.a, 2);
        Assert.Null(SceneManager.loadedScene);
        Until(() => SceneManager.loadedScene == "Main Menu");
        Assert.Equal(1, s.fade.color.a);
    }
}
