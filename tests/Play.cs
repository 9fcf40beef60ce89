using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A new player's run: saved values cleared, the example's Game started on the first command.
public abstract class Play
{
    protected readonly StringWriter said = new StringWriter();
    protected Game game;

    protected Play()
    {
        PlayerPrefs.DeleteAll();
        GamePlay.isnext = false;
        Time.timeScale = 1f;
        AudioListener.pause = false;
        Console.SetOut(said);
    }

    protected void Do(params string[] lines)
    {
        game = game ?? new Game();
        foreach (string line in lines)
            game.Do(line);
    }

    protected void PlayLevel(int level)
    {
        PlayerPrefs.SetInt("levels", level);
        Do("click play", "level " + level);
    }

    protected RCCCarControllerV2 Car(int i)
    {
        return game.level.manager.car[i].GetComponent<RCCCarControllerV2>();
    }
}
