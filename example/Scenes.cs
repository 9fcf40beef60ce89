/*
 * Builds each scene's objects in code and wires the script references and serialized fields that a
 * scene file would hold, setting the private ones with Engine.Set. Game constructs one of these
 * after Application.LoadLevel has cleared the object list and before Engine.StartScene. Every
 * object made here therefore belongs to the new scene, and SetActive calls made while building
 * wake no script. Scripts on objects built hidden first wake when something later shows them.
 * Scenes holds the helpers that make hidden, parented and tagged objects.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;

// The Menu scene: the objects its scripts reference, as the scene file would set them.
public class MenuScene
{
    public MainMenu menu;
    public List<GameObject> levelButtons = new List<GameObject>();

    public MenuScene()
    {
        // MainMenu and the store script share the Canvas object, so a message sent to it reaches
        // both.
        GameObject canvas = new GameObject("Canvas");
        menu = canvas.AddComponent<MainMenu>();
        // Engine.Set finds the field by its exact name through reflection; a misspelt name gives a
        // null field and a NullReferenceException.
        Engine.Set(menu, "inapp", canvas.AddComponent<InappPurchases>());
        // Only the main panel and the two purchase buttons start shown.
        menu.MenuPenal = new GameObject("menu");
        menu.LevelSelection1 = Scenes.Hidden("level selection");
        menu.ExitPenal = Scenes.Hidden("exit");
        menu.Loading = Scenes.Hidden("loading");
        menu.musicOn = Scenes.Hidden("music on");
        menu.musicOff = Scenes.Hidden("music off");
        menu._removeAdds = new GameObject("remove ads");
        menu._unlockLevels = new GameObject("unlock levels");
        for (int i = 1; i <= 20; i++)
        {
            // Every level button is a child of the level-selection panel and starts locked; index
            // i - 1 is level i.
            GameObject button = Scenes.Child("level " + i, menu.LevelSelection1);
            button.AddComponent<Button>().interactable = false;
            levelButtons.Add(button);
        }
        // This script sits on the hidden panel, so StartScene skips it, and it first wakes when
        // the panel is shown.
        menu.LevelSelection1.AddComponent<Levelselection>().LevelsToUnlock = levelButtons;
    }
}

// The GamePlay scene: every level's objects, the level's own start and end enabled by LevelToEnable.
public class GamePlayScene
{
    // The car each parking level starts with, driven with its engine running.
    static readonly Dictionary<int, int> firstCar = new Dictionary<int, int>
    {
        { 1, 0 }, { 3, 13 }, { 5, 21 }, { 6, 2 }, { 7, 14 }, { 8, 14 }, { 9, 5 },
        { 10, 24 }, { 11, 27 }, { 13, 30 }, { 15, 33 }, { 16, 36 }, { 18, 38 }, { 20, 40 }
    };

    public GamePlay gamePlay;
    public GameObject hud, levelStart, levelEnd, ramp, endPoint, plane, planeCollider;
    public GameObject[] parkingPoints;
    public GameManger manager;
    public RCCCarCamera camera;
    public LevelComplete levelComplete;
    public TruckScript truck;
    public GameOver obstacle;
    public AudioClip crashClip;
    public MeshRenderer[] meshes;
    public ParticleSystem smoke;
    public FlightWaypoint waypoint;
    public LoadingZone loadingZone;

    public GamePlayScene()
    {
        GameObject panels = new GameObject("GamePlay");
        gamePlay = panels.AddComponent<GamePlay>();
        hud = new GameObject("HUD");
        // Both result panels start hidden; the StateHandler on the complete panel hides the HUD,
        // and it wakes only once that panel is shown.
        gamePlay.CompletePenal = Scenes.Hidden("level complete");
        gamePlay.FailPenal = Scenes.Hidden("level failed");
        StateHandler hideHud = gamePlay.CompletePenal.AddComponent<StateHandler>();
        Engine.Set(hideHud, "_objectToActivate", new GameObject[0]);
        Engine.Set(hideHud, "_objectToDactivate", new[] { hud });

        // Twenty hidden start and end children are made, one pair per level in order; the tests
        // expect only the pair at index Level - 1 to be on after start.
        LevelToEnable layout = new GameObject("Levels").AddComponent<LevelToEnable>();
        layout.LevelStart = levelStart = new GameObject("LevelStart");
        layout.LevelEnd = levelEnd = new GameObject("LevelEnd");
        for (int i = 1; i <= 20; i++)
        {
            Scenes.Child("start " + i, levelStart).SetActive(false);
            Scenes.Child("end " + i, levelEnd).SetActive(false);
        }

        manager = new GameObject("GameManger").AddComponent<GameManger>();
        // 42 cars, indices 0 to 41, all with control and engine off until a level's first car is
        // chosen; the highest first car is 40.
        manager.car = new GameObject[42];
        for (int i = 0; i < manager.car.Length; i++)
        {
            manager.car[i] = new GameObject("car " + i);
            manager.car[i].AddComponent<RCCCarControllerV2>();
        }
        GameObject cameraObject = new GameObject("Main Camera");
        // Tagged so that FindGameObjectWithTag("MainCamera") returns it.
        cameraObject.tag = "MainCamera";
        camera = cameraObject.AddComponent<RCCCarCamera>();
        // MainMenu.Level is read here, so it must be set before the scene is built. Level 5 maps
        // to car 21; a level missing from firstCar, such as 2, starts with no driven car and a
        // camera following nothing.
        if (firstCar.TryGetValue(MainMenu.Level, out int first))
        {
            RCCCarControllerV2 car = manager.car[first].GetComponent<RCCCarControllerV2>();
            car.canControl = car.runEngineAtAwake = car.engineRunning = true;
            camera.playerCar = car.transform;
        }

        // park n sends the OnTriggerEnter of this Player object the collider of parkingPoints[n -
        // 1].
        levelComplete = new GameObject("Player").AddComponent<LevelComplete>();
        levelComplete.script = panels;
        Engine.Set(levelComplete, "gamemanager", manager);
        parkingPoints = new[] { Scenes.Point("CarParkingPoint"), Scenes.Point("CarParkingPoint2"), Scenes.Point("CarParkingPoint3") };
        levelComplete.parking2 = parkingPoints[1];
        levelComplete.parking3 = parkingPoints[2];
        // Points 2 and 3 and the ramp start hidden, and Game's Park refuses a hidden point.
        levelComplete.parking2.SetActive(false);
        levelComplete.parking3.SetActive(false);
        levelComplete.Ramp = ramp = Scenes.Hidden("Ramp");

        truck = new GameObject("Truck").AddComponent<TruckScript>();
        truck.script = panels;
        // The truck command hands this collider to TruckScript's trigger.
        endPoint = Scenes.Point("EndPoint");

        plane = new GameObject("Plane");
        plane.tag = "Focker";
        AeroplaneController controller = plane.AddComponent<AeroplaneController>();
        plane.AddComponent<AeroplanePropellerAnimator>();
        plane.AddComponent<AeroplanePropellerAnimator>();
        // This source is added first, so it is GetComponents<AudioSource>()[0]; it plays from the
        // start, and the crash clip is attached to no source here.
        AudioSource engineSound = plane.AddComponent<AudioSource>();
        engineSound.clip = new AudioClip { name = "engine", length = 3f };
        engineSound.Play();
        crashClip = new AudioClip { name = "crash", length = 2f };
        DestructionAttributes wreck = plane.AddComponent<DestructionAttributes>();
        // Two renderers, body and wings, each with one white material; State prints their colours
        // joined by a slash.
        meshes = new[] { Scenes.Child("body", plane).AddComponent<MeshRenderer>(), Scenes.Child("wings", plane).AddComponent<MeshRenderer>() };
        smoke = Scenes.Child("smoke", plane).AddComponent<ParticleSystem>();
        // The wreck script gets the renderers, controller, smoke and crash clip through private
        // fields.
        Engine.Set(wreck, "_localMeshRenderer", meshes);
        Engine.Set(wreck, "_controller", controller);
        Engine.Set(wreck, "_localParticleSystem", smoke);
        Engine.Set(wreck, "_localAudioClip", crashClip);
        // The waypoint command delivers this child's collider, not one on the plane object itself.
        planeCollider = Scenes.Child("plane collider", plane);
        planeCollider.AddComponent<Collider>();
        obstacle = new GameObject("Obstacle").AddComponent<GameOver>();
        // _localReference is the GamePlay script, the one holding FailPenal.
        Engine.Set(obstacle, "_localReference", gamePlay);

        GameObject waypointObject = new GameObject("Waypoint");
        waypointObject.AddComponent<SpriteRenderer>();
        waypoint = waypointObject.AddComponent<FlightWaypoint>();

        GameObject zone = new GameObject("LoadingZone");
        // The lever clip is 1 second long, and the tests see the lever sound stop 1 second after
        // the drop.
        AudioSource leverSound = zone.AddComponent<AudioSource>();
        leverSound.clip = new AudioClip { name = "lever", length = 1f };
        loadingZone = zone.AddComponent<LoadingZone>();
        Engine.Set(loadingZone, "_animationComponent", zone.AddComponent<Animation>());
        Engine.Set(loadingZone, "_localAudioSource", leverSound);
    }
}

public static class Scenes
{
    public static GameObject Hidden(string name)
    {
        // Hidden while the engine is stopped, so nothing wakes; showing it later while running
        // wakes its scripts.
        GameObject o = new GameObject(name);
        o.SetActive(false);
        return o;
    }

    public static GameObject Child(string name, GameObject parent)
    {
        GameObject o = new GameObject(name);
        // Setting the parent appends to the parent's child list, so GetChild indexes follow
        // creation order.
        o.transform.parent = parent.transform;
        return o;
    }

    // A trigger tagged with its own name.
    public static GameObject Point(string tag)
    {
        // Name and tag are the same, and the Collider is what the commands pass to OnTriggerEnter.
        GameObject o = new GameObject(tag);
        o.tag = tag;
        o.AddComponent<Collider>();
        return o;
    }
}
