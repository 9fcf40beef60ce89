/*
 * Drives the main menu through the Game's text commands and checks which panels are active, the
 * saved PlayerPrefs values, the time scale, the audio pause and the console output. The Play base
 * class clears all saved values before each test, and it creates the Game only on the first Do.
 * Any SetInt call made before that first Do therefore shapes how the menu starts. Console output
 * is captured in said, and tests search it for ad requests, store calls and opened pages.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : Play
{
    /// <summary>
    /// This reads through game on every call, so after a scene load it returns the new MainMenu.
    /// Tests keep the earlier instance in a local when they need to inspect it.
    /// </summary>
    MainMenu Menu { get { return game.menu.menu; } }

    [Fact]
    public void FirstRunOpensTheMenuWithEverythingOffered()
    {
        // Both values are set opposite to the Play defaults, which shows that startup itself
        // restores a time scale of 1 and unpaused audio.
        Time.timeScale = 0f;
        AudioListener.pause = true;
        Do();
        // With an empty save, startup stores levels as 1.
        Assert.Equal(1, PlayerPrefs.GetInt("levels"));
        Assert.Equal(1f, Time.timeScale);
        Assert.True(Menu.MenuPenal.activeSelf && Menu._removeAdds.activeSelf && Menu._unlockLevels.activeSelf && Menu.musicOn.activeSelf);
        Assert.False(Menu.LevelSelection1.activeSelf || Menu.musicOff.activeSelf || AudioListener.pause);
    }

    [Fact]
    public void SavedValuesShapeTheMenu()
    {
        // Adds 1, levels 20 and music 1 are saved before the Game exists, so the first menu hides
        // both purchase buttons and starts muted.
        PlayerPrefs.SetInt("Adds", 1);
        PlayerPrefs.SetInt("levels", 20);
        PlayerPrefs.SetInt("music", 1);
        Do();
        Assert.Equal(20, PlayerPrefs.GetInt("levels"));
        Assert.False(Menu._removeAdds.activeSelf || Menu._unlockLevels.activeSelf || Menu.musicOn.activeSelf);
        Assert.True(Menu.musicOff.activeSelf && AudioListener.pause);
    }

    [Fact]
    public void ButtonsAndEscapeSwitchPanels()
    {
        Do("click play");
        Assert.True(Menu.LevelSelection1.activeSelf && !Menu.MenuPenal.activeSelf);
        Do("click back");
        Assert.True(Menu.MenuPenal.activeSelf && !Menu.LevelSelection1.activeSelf);
        Do("click exit");
        Assert.True(Menu.ExitPenal.activeSelf && !Menu.MenuPenal.activeSelf);
        Do("click no");
        Assert.True(Menu.MenuPenal.activeSelf && !Menu.ExitPenal.activeSelf);
        // Escape on the main panel opens the exit panel, and because Adds is unset it also
        // requests the exit ad.
        Do("escape");
        Assert.True(Menu.ExitPenal.activeSelf && !Menu.MenuPenal.activeSelf);
        Assert.Contains("ad asked for: exit ad", said.ToString());
        Do("escape");
        Assert.True(Menu.MenuPenal.activeSelf && !Menu.ExitPenal.activeSelf);
        Do("click yes");
        Assert.True(game.quit);
    }

    [Fact]
    public void BackAndEscapeFromEachPanel()
    {
        // With Adds saved, the same panel moves happen but no ad is requested, as the final
        // assertion checks.
        PlayerPrefs.SetInt("Adds", 1);
        Do("click back");
        Assert.True(Menu.ExitPenal.activeSelf && !Menu.MenuPenal.activeSelf);
        Do("click back");
        Assert.True(Menu.MenuPenal.activeSelf && !Menu.ExitPenal.activeSelf);
        // Escape from level selection returns to the main panel rather than to the exit panel.
        Do("click play", "escape");
        Assert.True(Menu.MenuPenal.activeSelf && !Menu.LevelSelection1.activeSelf);
        Do("escape");
        Assert.True(Menu.ExitPenal.activeSelf);
        Assert.DoesNotContain("ad asked for", said.ToString());
    }

    [Fact]
    public void HomeShowsLoadingAndLoadsTheMenu()
    {
        Do();
        MainMenu before = Menu;
        Do("click Home");
        Assert.True(before.Loading.activeSelf);
        // The Home load replaces the menu, so Menu now returns a different instance.
        Assert.NotSame(before, Menu);
        Assert.True(Menu.MenuPenal.activeSelf);
    }

    [Fact]
    public void MusicToggleSavesAndPausesAudio()
    {
        Do("click music");
        Assert.True(Menu.musicOff.activeSelf && !Menu.musicOn.activeSelf && AudioListener.pause);
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Do("click music");
        Assert.True(Menu.musicOn.activeSelf && !Menu.musicOff.activeSelf && !AudioListener.pause);
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
    }

    [Fact]
    public void StoreLinksOpenTheirPages()
    {
        Do("click rateus", "click Add11", "click Add22");
        // Only the lines starting with "opened " are kept, in the order the three buttons were
        // clicked.
        string[] opened = said.ToString().Split('\n').Where(l => l.StartsWith("opened ")).ToArray();
        Assert.Equal(3, opened.Length);
        Assert.EndsWith("com.example.app", opened[0].Trim());
        Assert.EndsWith("com.example.otherapp1", opened[1].Trim());
        Assert.EndsWith("com.example.otherapp2", opened[2].Trim());
    }

    [Fact]
    public void LevelSelectionUnlocksTheSavedLevels()
    {
        PlayerPrefs.SetInt("levels", 3);
        Do("click play");
        // With levels 3, buttons 0 to 2 are enabled and button 3 is not. Index 19 is the last
        // button checked.
        Assert.Equal(new[] { true, true, true, false }, game.menu.levelButtons.Take(4).Select(b => b.GetComponent<Button>().interactable));
        Assert.False(game.menu.levelButtons[19].GetComponent<Button>().interactable);
    }

    [Fact]
    public void LevelSelectionStopsAtTheLastButton()
    {
        // A saved count above the number of buttons simply enables every button.
        PlayerPrefs.SetInt("levels", 25);
        Do("click play");
        Assert.All(game.menu.levelButtons, b => Assert.True(b.GetComponent<Button>().interactable));
    }

    [Fact]
    public void StartingALevelLoadsGamePlayWithAnAd()
    {
        Do("click play");
        MainMenu before = Menu;
        Do("level 1");
        Assert.True(before.Loading.activeSelf);
        Assert.Equal(1, MainMenu.Level);
        Assert.NotNull(game.level);
        Assert.Contains("ad asked for: interstitial", said.ToString());
    }

    [Fact]
    public void NoInterstitialOnceAdsAreRemoved()
    {
        PlayerPrefs.SetInt("Adds", 1);
        Do("click play", "level 1");
        Assert.NotNull(game.level);
        Assert.DoesNotContain("ad asked for", said.ToString());
    }

    [Fact]
    public void PurchasesAskTheStoreAndGrantNothing()
    {
        // Both purchases are reported as not paid, so Adds stays 0, levels stays 1 and both
        // buttons remain visible.
        Do("buy removeads", "buy levelunlocks");
        Assert.Contains("store asked for removeads: not paid", said.ToString());
        Assert.Contains("store asked for levelunlocks: not paid", said.ToString());
        Assert.Equal(0, PlayerPrefs.GetInt("Adds"));
        Assert.Equal(1, PlayerPrefs.GetInt("levels"));
        Assert.True(Menu._removeAdds.activeSelf && Menu._unlockLevels.activeSelf);
    }

    [Fact]
    public void NextOpensTheMenuOnLevelSelection()
    {
        PlayLevel(2);
        // The next command sets the static GamePlay.isnext, which the Play constructor resets
        // between tests. The menu then opens on level selection with button 2 enabled.
        Do("truck", "wait 2", "next");
        Assert.True(GamePlay.isnext);
        Assert.True(Menu.LevelSelection1.activeSelf && !Menu.MenuPenal.activeSelf);
        Assert.True(game.menu.levelButtons[2].GetComponent<Button>().interactable);
    }
}
