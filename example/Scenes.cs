/*
 * The game's scenes, built in code as the editor's scene files would hold them: only the objects
 * that the scripts look up or that their public fields need, with plain, playable inspector values.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Build is set as SceneManager.build and runs on each scene load. It runs after the old scene's
/// objects are destroyed and before Awake and Start run for the new ones.
/// </summary>
public static class Scenes
{
    /// <summary>The buttons, panels, characters and pages of the scene, whose showing is printed.</summary>
    public static readonly List<GameObject> shown = new List<GameObject>();

    public static void Build(string scene)
    {
        // The list is cleared first, so it holds only the new scene's objects and the printout
        // never names objects destroyed with the old scene.
        shown.Clear();
        // A scene name not listed here builds nothing, which leaves the scene empty.
        switch (scene)
        {
            case "Splash":
                new GameObject("Splash").AddComponent<SplashLoad>();
                break;
            case "Start":
                // Character0 to Character4 go under one holder and are listed as shown. The
                // manager goes on the holder itself, which is not listed.
                StartScreenManager manager = Children(new GameObject("Characters"), "Character", 5).AddComponent<StartScreenManager>();
                manager.HighScoreDisplay = Label("HighScoreDisplay");
                manager.ScoreToUnlockDisplay = Label("ScoreToUnlockDisplay");
                manager.MusicBTN = Shown("MusicBTN");
                manager.MuteMusicBTN = Shown("MuteMusicBTN");
                break;
            case "Story":
                // Page0 to Page2 go under a holder that carries the manager, and only the pages
                // are listed.
                Children(new GameObject("Story"), "Page", 3).AddComponent<StoryManager>();
                break;
            case "Main":
                MainScene();
                break;
        }
    }

    static void MainScene()
    {
        var gameManager = new GameObject("GameManager") { tag = "GameManager" };
        gameManager.AddComponent<AudioSource>();
        EndGame endGame = gameManager.AddComponent<EndGame>();
        AdMob adMob = gameManager.AddComponent<AdMob>();
        adMob.AndroidbannerId = "banner-unit";
        adMob.AndroidinterstitialId = "interstitial-unit";
        StartGame startGame = gameManager.AddComponent<StartGame>();
        ScoreManager scoreManager = gameManager.AddComponent<ScoreManager>();
        RowManager rowManager = gameManager.AddComponent<RowManager>();

        // The camera starts at z -26, six units behind the characters' start at -20, which matches
        // camBackwardOffset -6.
        new GameObject("Main Camera") { tag = "MainCamera" }.transform.position = new Vector3(0f, 3f, -26f);
        GameObject restartScreen = Shown("RestartScreen");
        // While this Canvas is disabled, Program treats the restart screen and both labels under
        // it as hidden.
        restartScreen.AddComponent<Canvas>();
        endGame.ScoreRestScreen = Label("ScoreRestScreen", restartScreen);
        endGame.HighScoreRestScreen = Label("HighScoreRestScreen", restartScreen);
        startGame.RestartScreenCanvas = restartScreen;
        scoreManager.score = Label("ScoreText");
        scoreManager.score.text = "0";
        endGame.pauseBTN = Shown("PauseBTN");
        endGame.resumeBTN = Shown("ResumeBTN");
        // The resume button starts inactive, so only the pause button shows at first.
        endGame.resumeBTN.SetActive(false);
        startGame.instructions = Shown("Instructions");
        var background = new GameObject("Background");
        background.transform.position = new Vector3(0f, 10f, 0f);
        background.AddComponent<Renderer>();
        background.AddComponent<BackgroundController>();

        // The prefabs: under an inactive holder they get no frames, and their copies are active.
        var prefabs = new GameObject("Prefabs");
        // Find and FindGameObjectWithTag skip everything under this holder because nothing under
        // it is active in the hierarchy. So the prefab characters tagged Player are never found by
        // tag.
        prefabs.SetActive(false);
        // One explosion prefab is shared by all five characters.
        GameObject explosion = Part("Explosion", prefabs);
        startGame.playerPrefab = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            GameObject player = Part("Character" + i, prefabs);
            player.tag = "Player";
            player.transform.position = new Vector3(0f, 0f, -20f);
            player.AddComponent<Rigidbody>();
            player.AddComponent<Collider>();
            player.AddComponent<AudioSource>();
            PlayerController controller = player.AddComponent<PlayerController>();
            controller.camBackwardOffset = -6f;
            controller.speedForward = 6f;
            controller.speedHorizontal = 30f;
            // These x limits match the five lanes that Lanes lays out from -4 to 4.
            controller.xMin = -4f;
            controller.xMax = 4f;
            controller.explosionPrefab = explosion;
            startGame.playerPrefab[i] = player;
        }

        GameObject floor = Part("Floor", prefabs);
        // Floor tiles get no tag and therefore no collider, so only tower rows can be hit.
        floor.AddComponent<RowFloorColors>().RowFloorArr = Lanes(floor, "Tile", null);
        GameObject towers = Part("Towers", prefabs);
        GameObject score = Part("Score", towers);
        score.tag = "Score";
        // The score trigger lies one unit ahead of the tower's origin. At 10 wide it spans every
        // lane from -4 to 4, and it is only 0.2 deep.
        score.transform.position = new Vector3(0f, 0f, 1f);
        score.AddComponent<Collider>().size = new Vector3(10f, 2f, 0.2f);
        GameObject rows = Part("Rows", towers);
        // Vector2.up * -2.1 becomes (0, -2.1, 0), so the rows start 2.1 below the tower, the same
        // distance as raiseY.
        rows.transform.position = Vector2.up * -2.1f;
        TransformY rise = rows.AddComponent<TransformY>();
        rise.raiseY = 2.1f;
        rise.transformSpeed = 0.5f;
        rise.playerFarAway = 3;
        rise.rowsArray = Lanes(rows, "Row", "Tower");
        // Both fields hold the same array here, but in each copy Instantiate gives each field its
        // own array of the copy's rows.
        rows.AddComponent<RowColors>().RowArr = rise.rowsArray;

        rowManager.prefab = floor;
        rowManager.towers = towers;
        rowManager.startPlace = Part("StartPlace", prefabs);
        rowManager.timeToDestroy = 5f;
        rowManager.pooledTowersAmount = 6;
    }

    /// <summary>Five parts with a Renderer at the lanes' x (-4 to 4); with a tag, each is a 1 x 2 x 1 box.</summary>
    static GameObject[] Lanes(GameObject parent, string name, string tag)
    {
        var lanes = new GameObject[5];
        for (int i = 0; i < 5; i++)
        {
            lanes[i] = Part(name + i, parent);
            // The position is set after parenting, so the offset is taken from the parent's world
            // position. Under Rows at y -2.1, lane i = 1 lands at (-2, -2.1, 0).
            lanes[i].transform.position = parent.transform.position + new Vector3(2f * i - 4f, 0f, 0f);
            lanes[i].AddComponent<Renderer>();
            // An untagged lane gets no collider and so can never be touched.
            if (tag == null) continue;
            lanes[i].tag = tag;
            lanes[i].AddComponent<Collider>().size = new Vector3(1f, 2f, 1f);
        }
        return lanes;
    }

    static GameObject Part(string name, GameObject parent)
    {
        var part = new GameObject(name);
        // SetParent keeps the world position and takes the part off the root list, so a new part
        // stays at the origin until it is moved.
        part.transform.SetParent(parent.transform);
        return part;
    }

    static GameObject Children(GameObject parent, string name, int count)
    {
        // Names run from name0 to name(count - 1), and only the children are listed as shown,
        // never the parent.
        for (int i = 0; i < count; i++) shown.Add(Part(name + i, parent));
        return parent;
    }

    static GameObject Shown(string name)
    {
        // The object is left at the scene's root and listed as shown.
        var item = new GameObject(name);
        shown.Add(item);
        return item;
    }

    static Text Label(string name, GameObject parent = null)
    {
        var label = new GameObject(name);
        // Labels are not listed as shown; Program prints them through their Text instead.
        if (parent != null) label.transform.SetParent(parent.transform);
        return label.AddComponent<Text>();
    }
}
