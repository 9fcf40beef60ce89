/*
 * Drives the game from text commands. To load a scene it builds that scene's objects and starts
 * their scripts. Each command then becomes the key press, clock advance, button call or physics
 * message that the scripts expect. At most one of menu and level is non-null, chosen by the scene
 * name that Application.LoadLevel last stored. After every command Do checks whether a script
 * asked for a scene and, if so, builds it before the next command.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Vehicles.Aeroplane;

// Plays the engine's part: builds the scene that is loaded, starts it, and delivers a player's commands.
public class Game
{
    public MenuScene menu;
    public GamePlayScene level;
    public bool quit;

    public Game()
    {
        // Application.Quit raises quitting, and this flag ends the read loop in Program.
        Application.quitting += () => quit = true;
        // LoadLevel clears the object list and stores the name, and Load then builds into that
        // empty list, so the game always opens on the Menu.
        Application.LoadLevel("Menu");
        Load();
    }

    void Load()
    {
        // The name is cleared so that Do's check after a command only sees a load asked for since
        // then.
        string scene = Engine.sceneToLoad;
        Engine.sceneToLoad = null;
        // Any name other than Menu or GamePlay leaves both fields null, so only escape, wait and
        // state work there.
        menu = scene == "Menu" ? new MenuScene() : null;
        level = scene == "GamePlay" ? new GamePlayScene() : null;
        // The scene is built while the engine is stopped, so SetActive calls during construction
        // wake nothing; StartScene then gives Awake, OnEnable and Start to the active objects.
        Engine.StartScene();
        Console.WriteLine("scene " + scene + " loaded");
    }

    public void Do(string line)
    {
        // Splits into at most two parts, the command word and the rest, so an argument may hold
        // spaces: "enter Car Body" gives arg "Car Body".
        string[] words = line.Trim().Split(' ', 2);
        string arg = words.Length > 1 ? words[1] : "";
        // Blank or space-only lines do nothing, because Trim turns them into an empty first word.
        if (words[0] == "") return;
        // Commands are tried in order; menu commands need the Menu scene and level commands the
        // GamePlay scene, else the line falls through to the can't-do message. wait takes decimal
        // seconds, buy removeads picks the remove-ads button and any other argument the
        // unlock-levels one, park n is 1-based, and enter sends a collider on a new object named
        // by the argument.
        if (words[0] == "escape") Engine.Press(KeyCode.Escape);
        else if (words[0] == "wait") Engine.Advance(decimal.Parse(arg));
        else if (words[0] == "state") State();
        else if (menu != null && words[0] == "click") menu.menu.Buttons(arg);
        else if (menu != null && words[0] == "level") Level(int.Parse(arg));
        else if (menu != null && words[0] == "buy") Buy(arg == "removeads" ? menu.menu._removeAdds : menu.menu._unlockLevels, arg);
        else if (level != null && words[0] == "park") Park(level.parkingPoints[int.Parse(arg) - 1]);
        else if (level != null && words[0] == "truck") level.truck.gameObject.SendMessage("OnTriggerEnter", level.endPoint.GetComponent<Collider>());
        else if (level != null && words[0] == "waypoint") level.waypoint.gameObject.SendMessage("OnTriggerEnter", level.planeCollider.GetComponent<Collider>());
        else if (level != null && words[0] == "crash") level.obstacle.gameObject.SendMessage("OnCollisionEnter", new Collision { gameObject = level.plane });
        else if (level != null && words[0] == "enter") level.loadingZone.gameObject.SendMessage("OnTriggerEnter", new GameObject(arg).AddComponent<Collider>());
        else if (level != null && words[0] == "next") Next();
        else Console.WriteLine("can't do \"" + line + "\" here");
        // A command may have made a script call LoadLevel, as next does through GamePlay.Next; the
        // new scene is built here so the next command already sees it.
        if (Engine.sceneToLoad != null)
            Load();
    }

    void Level(int n)
    {
        // Refuses what a player could not click: the panel must be shown and button n (index n -
        // 1) interactable.
        if (!menu.menu.LevelSelection1.activeSelf)
            Console.WriteLine("the level buttons are not shown");
        else if (!menu.levelButtons[n - 1].GetComponent<Button>().interactable)
            Console.WriteLine("level " + n + " is locked");
        else
            menu.menu.LevelSelection(n);
    }

    void Buy(GameObject button, string product)
    {
        // A hidden purchase button can't be pressed, so nothing is called.
        if (!button.activeSelf)
            Console.WriteLine("the " + product + " button is hidden");
        else if (product == "removeads")
            menu.menu.removeAdds();
        else
            menu.menu.unlockLevels();
    }

    void Park(GameObject point)
    {
        // Only an active point hands its tagged collider to the trigger script on the Player
        // object.
        if (point.activeSelf)
            level.levelComplete.gameObject.SendMessage("OnTriggerEnter", point.GetComponent<Collider>());
        else
            Console.WriteLine(point.name + " is hidden: the car can't reach it");
    }

    void Next()
    {
        // Next is only pressed while the complete panel is shown.
        if (level.gamePlay.CompletePenal.activeSelf)
            level.gamePlay.Next();
        else
            Console.WriteLine("the next button is not shown");
    }

    static string Shown(params GameObject[] objects)
    {
        // Joins the names of the active objects in the order given; gives an empty string when
        // none are shown.
        return string.Join(", ", objects.Where(o => o.activeSelf).Select(o => o.name));
    }

    static string Colour(Color c)
    {
        // Any colour other than exact green or black prints as white, including colours in
        // between.
        return c.Equals(Color.green) ? "green" : c.Equals(Color.black) ? "black" : "white";
    }

    void State()
    {
        if (menu != null)
        {
            MainMenu m = menu.menu;
            Console.WriteLine("scene Menu; shown: " + Shown(m.MenuPenal, m.LevelSelection1, m.ExitPenal, m.Loading, m.musicOn, m.musicOff, m._removeAdds, m._unlockLevels));
            Console.WriteLine("audio paused: " + AudioListener.pause);
            // Levels are 1-based, so level i reads levelButtons[i - 1].
            Console.WriteLine("unlocked levels: " + string.Join(" ", Enumerable.Range(1, 20).Where(i => menu.levelButtons[i - 1].GetComponent<Button>().interactable)));
        }
        else
        {
            GamePlayScene l = level;
            Console.WriteLine("scene GamePlay, level " + MainMenu.Level + "; shown: " + Shown(l.hud, l.gamePlay.CompletePenal, l.gamePlay.FailPenal));
            // Pairs start i with end i for every level, so a level-3 layout prints "start 3, end
            // 3".
            Console.WriteLine("level objects: " + Shown(Enumerable.Range(0, 20).SelectMany(i => new[] { l.levelStart.transform.GetChild(i).gameObject, l.levelEnd.transform.GetChild(i).gameObject }).ToArray()));
            Console.WriteLine("camera follows: " + (l.camera.playerCar == null ? "nothing" : l.camera.playerCar.gameObject.name));
            Console.WriteLine("drivable: " + string.Join(", ", l.manager.car.Where(c => c.GetComponent<RCCCarControllerV2>().canControl).Select(c => c.name)));
            Console.WriteLine("engines running: " + string.Join(", ", l.manager.car.Where(c => c.GetComponent<RCCCarControllerV2>().engineRunning).Select(c => c.name)));
            Console.WriteLine("parking points and ramp shown: " + Shown(l.parkingPoints.Append(l.ramp).ToArray()));
            Console.WriteLine("time scale: " + Time.timeScale);
            // Index 0 is the engine sound, the first source that GamePlayScene adds; the crash
            // clip is looked for on every source.
            AudioSource[] sounds = l.plane.GetComponents<AudioSource>();
            Console.WriteLine("plane: controller " + (l.plane.GetComponent<AeroplaneController>().enabled ? "on" : "off")
                + ", propellers " + (l.plane.GetComponents<AeroplanePropellerAnimator>().All(p => p.enabled) ? "on" : "off")
                + ", engine sound " + (sounds[0].enabled ? "on" : "off")
                + ", colour " + string.Join("/", l.meshes.Select(r => Colour(r.materials[0].color)))
                + ", smoke " + (l.smoke.isPlaying ? "on" : "off")
                + ", crash clip " + (sounds.Any(s => s.oneShots.Contains(l.crashClip)) ? "played" : "not played"));
            Console.WriteLine("waypoint: " + Colour(l.waypoint.GetComponent<SpriteRenderer>().color));
            Animation lever = l.loadingZone.GetComponent<Animation>();
            Console.WriteLine("lever: " + (lever.IsPlaying("Drop-Lever") ? "dropped" : "up") + ", sound " + (l.loadingZone.GetComponent<AudioSource>().isPlaying ? "on" : "off"));
        }
        // Keys never saved print 0, the default of PlayerPrefs.GetInt.
        Console.WriteLine("saved: levels=" + PlayerPrefs.GetInt("levels") + " music=" + PlayerPrefs.GetInt("music") + " Adds=" + PlayerPrefs.GetInt("Adds"));
    }
}
