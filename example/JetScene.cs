using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the jet scene in code, as the Unity scene file would, in a fresh Engine scene.
/// </summary>
public class JetScene
{
    public GameObject rig, jetObject, ads, gameOverUI, pauseMenu, infoHead;
    public JetFly jet;
    public JetGame game;
    public Info info;
    public Image fade;
    public Collider jetCollider;
    public AudioSource effects;
    public Terrain[] tiles = new Terrain[9];
    public CollectMedal[] medals = new CollectMedal[3];
    public Drive car;
    public PlaneFly plane;
    public RotateWindturbine rotor;

    public JetScene()
    {
        Engine.Reset();
        rig = new GameObject("CardboardMain");
        fade = Add<Image>("Fade", rig);
        rig.AddComponent<Fading>().fadeImage = fade;
        jetObject = new GameObject("Jet");
        jetObject.transform.position = new Vector3(0, 5, 0);
        jet = jetObject.AddComponent<JetFly>();
        jet.enabled = false;
        jet.cam = rig;
        jet.speed = 0.5f;
        jetCollider = jetObject.AddComponent<Collider>();

        var g = new GameObject("Game");
        game = g.AddComponent<JetGame>();
        game.enabled = false;
        game.fly = jet;
        game.cam = rig;
        game.head = Add<CardboardHead>("Head", rig);
        game.source = g.AddComponent<AudioSource>();
        game.overlayUI = Make("Overlay", null, false);
        game.text = Add<Text>("Timer", game.overlayUI);
        game.score = Add<Text>("Score", game.overlayUI);
        game.score.text = "0";
        game.startText = Add<Text>("Countdown", game.overlayUI);
        game.pauseButton = Make("PauseButton", null, false);
        game.pauseMenu = pauseMenu = Make("PauseMenu", null, false);
        game.gameOverUI = gameOverUI = Make("GameOver", null, false);
        game.overScore = Add<Text>("OverScore", gameOverUI);
        game.overHighscore = Make("NewHighscore", gameOverUI, false);
        game.explosion = Make("Explosion", null, true);
        game.target = Make("Target", null, false);
        game.events = Make("EventSystem", null, false);
        game.flyingPlanes = Make("FlyingPlanes", null, false);

        info = g.AddComponent<Info>();
        info.game = game;
        info.overlayUI = game.overlayUI;
        info.infoCanvas = Make("InfoCanvas", null, true);
        info.infoText = Add<Text>("InfoText", info.infoCanvas);
        info.infoText.text = "Look up and down";
        info.activeImg = new Sprite { name = "active" };
        info.normalImg = new Sprite { name = "normal" };
        info.up = Add<Image>("Up", info.infoCanvas);
        info.down = Add<Image>("Down", info.infoCanvas);
        info.upText = Make("UpText", info.infoCanvas, false);
        info.downText = Make("DownText", info.infoCanvas, false);
        info.leftText = Make("LeftText", info.infoCanvas, false);
        info.rightText = Make("RightText", info.infoCanvas, false);
        info.head = infoHead = Make("InfoHead", info.infoCanvas, true);

        var sounds = new GameObject("Sounds").AddComponent<Sounds>();
        sounds.source = effects = sounds.gameObject.AddComponent<AudioSource>();
        ads = new GameObject("Ads");
        ads.AddComponent<ImmersvController>();
        ads.AddComponent<ImmersvAd>();

        // The centre tile [1,1] lies under the jet; index i / 3 runs along x, i % 3 along z.
        var desert = new GameObject("Desert").AddComponent<InfiniteDesert>();
        desert.flyObject = jetObject;
        desert.tmp = tiles;
        for (int i = 0; i < 9; i++)
        {
            tiles[i] = Add<Terrain>("Terrain" + i, null);
            tiles[i].terrainData = new TerrainData { size = new Vector3(4000, 0, 4000) };
            tiles[i].transform.position = new Vector3((i / 3 - 1) * 4000 - 2000, 0, (i % 3 - 1) * 4000 - 2000);
        }
        for (int i = 0; i < medals.Length; i++)
        {
            medals[i] = Add<CollectMedal>("Medal" + i, null);
            medals[i].transform.position = new Vector3(0, 5, 1500 * (i + 1));
            medals[i].score = game.score;
            medals[i].sounds = sounds;
        }
        car = Add<Drive>("Car", null);
        plane = Add<PlaneFly>("Plane", game.flyingPlanes);
        plane.radius = 1;
        plane.speed = 2;
        var tower = Make("Windturbine", null, true);
        tower.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        rotor = Add<RotateWindturbine>("Rotor", tower);
    }

    static GameObject Make(string name, GameObject parent, bool active)
    {
        var o = new GameObject(name) { active = active };
        o.transform.parent = parent?.transform;
        return o;
    }

    static T Add<T>(string name, GameObject parent) where T : Component, new()
    {
        return Make(name, parent, true).AddComponent<T>();
    }
}
