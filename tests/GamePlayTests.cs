/*
 * Checks the level scripts by driving Game with commands and then reading the scene's objects, the
 * saved PlayerPrefs and the printed text. Most tests start a level, send commands such as park,
 * truck, crash or wait, and assert which panels, points and cars are shown or driven. Waits fire
 * the scripts' delayed Invokes, so several tests look just before and just after a delay ends.
 * Some call a script or set a private field directly to reach a case no command covers.
 */
using System.Linq;
using UnityEngine;
using UnityStandardAssets.Vehicles.Aeroplane;
using Xunit;

public class GamePlayTests : Play
{
    /// <summary>
    /// 0-based, while the park command is 1-based: "park 1" reaches Points[0].
    /// </summary>
    GameObject[] Points { get { return game.level.parkingPoints; } }

    // The parked car lost control and engine, its point is hidden, and the next car is driven and followed.
    void AssertHandedOver(int parked, int next, GameObject point)
    {
        Assert.False(Car(parked).canControl || Car(parked).engineRunning || point.activeSelf);
        Assert.True(Car(next).canControl && Car(next).engineRunning);
        Assert.Same(Car(next).transform, game.level.camera.playerCar);
    }

    [Fact]
    public void LevelLayoutEnablesOnlyTheLevelsObjects()
    {
        // Level numbers are 1-based and children 0-based, so level 3 turns on only index 2.
        PlayLevel(3);
        for (int i = 0; i < 20; i++)
        {
            Assert.Equal(i == 2, game.level.levelStart.transform.GetChild(i).gameObject.activeSelf);
            Assert.Equal(i == 2, game.level.levelEnd.transform.GetChild(i).gameObject.activeSelf);
        }
    }

    [Fact]
    public void ParkingHandsControlDownTheChain()
    {
        // Level 5 starts on car 21, and each parking passes control one index down, 21 to 20 to
        // 19.
        PlayLevel(5);
        Do("park 1");
        AssertHandedOver(21, 20, Points[0]);
        Assert.False(Points[1].activeSelf);
        // The second point is still hidden right after park 1, so the wait lets it appear before
        // it is parked on.
        Do("wait 2", "park 2");
        AssertHandedOver(20, 19, Points[1]);
        // After the second parking, the third point and the ramp are both shown.
        Assert.True(Points[2].activeSelf && game.level.ramp.activeSelf);
        Do("park 3", "wait 2");
        Assert.True(game.level.gamePlay.CompletePenal.activeSelf);
    }

    [Fact]
    public void ParkingPointOpensTheThirdPointAndRamp()
    {
        // Level 16 differs from level 5: parking shows the ramp at once, the third point after the
        // delay, and never the second.
        PlayLevel(16);
        Do("park 1");
        Assert.True(game.level.ramp.activeSelf);
        Assert.False(Points[2].activeSelf);
        Do("wait 2");
        Assert.True(Points[2].activeSelf);
        Assert.False(Points[1].activeSelf);
    }

    [Fact]
    public void ParkingCompletesTheLevelThenPausesWithAnAd()
    {
        // Level 1 starts on car 0 and hands over to car 1.
        PlayLevel(1);
        Do("park 1");
        AssertHandedOver(0, 1, Points[0]);
        // 1.9 plus the later 0.1 is exactly 2 seconds, because Engine's clock counts in decimal.
        Do("wait 2", "park 2", "wait 1.9");
        Assert.False(game.level.gamePlay.CompletePenal.activeSelf);
        Do("wait 0.1");
        Assert.True(game.level.gamePlay.CompletePenal.activeSelf);
        Assert.False(game.level.hud.activeSelf);
        // levels is saved as the level after the one completed, 2 after level 1.
        Assert.Equal(2, PlayerPrefs.GetInt("levels"));
        Assert.DoesNotContain("ad asked for: level-complete ad", said.ToString());
        Do("wait 0.25");
        Assert.Contains("ad asked for: level-complete ad", said.ToString());
        // The ad comes 0.25 seconds after the panel and leaves timeScale at 0, so later waits fire
        // no Invoke.
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void OlderLevelWithoutAdsRaisesNothing()
    {
        // Starts from a save with ads removed and levels already at 3, then plays level 1 from the
        // menu: the saved value is not lowered and no ad is asked for.
        PlayerPrefs.SetInt("Adds", 1);
        PlayerPrefs.SetInt("levels", 3);
        Do("click play", "level 1", "park 1", "wait 2", "park 2", "wait 3");
        Assert.True(game.level.gamePlay.CompletePenal.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("levels"));
        Assert.Equal(0f, Time.timeScale);
        Assert.DoesNotContain("ad asked for", said.ToString());
    }

    [Fact]
    public void TruckAtEndPointCompletesTheLevel()
    {
        // The truck completes the level 1 second after the trigger and saves level 3.
        PlayLevel(2);
        Do("truck", "wait 0.9");
        Assert.False(game.level.gamePlay.CompletePenal.activeSelf);
        Do("wait 0.1");
        Assert.True(game.level.gamePlay.CompletePenal.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("levels"));
        Do("wait 0.25");
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void CrashWrecksThePlaneThenFails()
    {
        PlayLevel(1);
        GameObject plane = game.level.plane;
        // Read before the crash; index 1 must already exist after the level starts.
        AudioSource[] sounds = plane.GetComponents<AudioSource>();
        Do("crash");
        Assert.False(plane.GetComponent<AeroplaneController>().enabled);
        Assert.All(plane.GetComponents<AeroplanePropellerAnimator>(), p => Assert.False(p.enabled));
        Assert.False(sounds[0].enabled);
        Assert.All(game.level.meshes, m => Assert.Equal(Color.black, m.materials[0].color));
        Assert.True(game.level.smoke.isPlaying);
        Assert.True(sounds[1].enabled);
        Assert.Equal(new[] { game.level.crashClip }, sounds[1].oneShots);
        Assert.False(game.level.gamePlay.FailPenal.activeSelf);
        Do("wait 2");
        Assert.True(game.level.gamePlay.FailPenal.activeSelf);
    }

    [Fact]
    public void PlaneIsWreckedAndFailsOnce()
    {
        PlayLevel(1);
        // A second crash after the wreck shows the fail panel no more, and calling Destroy again
        // plays the crash clip no second time.
        Do("crash", "wait 2");
        game.level.gamePlay.FailPenal.SetActive(false);
        Do("crash", "wait 2");
        Assert.False(game.level.gamePlay.FailPenal.activeSelf);
        game.level.plane.GetComponent<DestructionAttributes>().Destroy();
        Assert.Single(game.level.plane.GetComponents<AudioSource>()[1].oneShots);
    }

    [Fact]
    public void WaypointTurnsGreenOnlyForThePlane()
    {
        PlayLevel(1);
        // A collider on some other object must leave the waypoint's colour alone.
        GameObject rock = Scenes.Child("rock", new GameObject("Rocks"));
        game.level.waypoint.gameObject.SendMessage("OnTriggerEnter", rock.AddComponent<Collider>());
        SpriteRenderer sprite = game.level.waypoint.GetComponent<SpriteRenderer>();
        Assert.NotEqual(Color.green, sprite.color);
        Do("waypoint");
        Assert.Equal(Color.green, sprite.color);
    }

    [Fact]
    public void LeverDropsOnceForBodyOrLimo()
    {
        PlayLevel(1);
        Animation lever = game.level.loadingZone.GetComponent<Animation>();
        AudioSource sound = game.level.loadingZone.GetComponent<AudioSource>();
        // Wheel drops nothing, Car Body drops the lever and starts its sound, which stops at
        // exactly 1 second.
        Do("enter Wheel");
        Assert.False(lever.IsPlaying("Drop-Lever") || sound.isPlaying);
        Do("enter Car Body");
        Assert.True(lever.IsPlaying("Drop-Lever") && sound.isPlaying);
        Do("wait 0.9");
        Assert.True(sound.isPlaying);
        Do("wait 0.1");
        Assert.False(sound.isPlaying);
        // A later Limo1 finds the lever already dropped and starts no new sound.
        Do("enter Limo1");
        Assert.False(sound.isPlaying);
    }

    [Fact]
    public void LeverCanDropOnStart()
    {
        // The scene is built by hand, with the level set first, so that _playOnStart is set before
        // StartScene runs Start.
        MainMenu.Level = 1;
        Application.LoadLevel("GamePlay");
        GamePlayScene scene = new GamePlayScene();
        Engine.Set(scene.loadingZone, "_playOnStart", true);
        Engine.StartScene();
        Assert.True(scene.loadingZone.GetComponent<Animation>().IsPlaying("Drop-Lever"));
        Assert.True(scene.loadingZone.GetComponent<AudioSource>().isPlaying);
    }

    [Fact]
    public void StateSwitchRunsEachTimeItsObjectIsEnabled()
    {
        PlayLevel(1);
        GameObject panel = game.level.gamePlay.CompletePenal, shown = Scenes.Hidden("shown");
        // The HUD is in both the activate and the deactivate list, and it ends hidden.
        Engine.Set(panel.GetComponent<StateHandler>(), "_objectToActivate", new[] { shown, game.level.hud });
        panel.SetActive(true);
        Assert.True(shown.activeSelf);
        Assert.False(game.level.hud.activeSelf);
        // Hiding and reshowing the panel runs the switch again, because every activation gives
        // OnEnable.
        panel.SetActive(false);
        shown.SetActive(false);
        panel.SetActive(true);
        Assert.True(shown.activeSelf);
    }
}
