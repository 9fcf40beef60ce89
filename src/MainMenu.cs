/*
 * Drives the main menu's panels, music toggle and level launch, and holds the static Level that
 * gameplay scripts read. Start restores saved state from PlayerPrefs. It hides the remove-ads
 * button when "Adds" is 1 and the unlock button when "levels" is at least 20, and seeds "levels"
 * to 1 on first run. It also resets timeScale to 1 after a frozen win screen and applies the music
 * setting. Escape and the Buttons method move between the menu, level selection and exit panels.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GameObject MenuPenal, LevelSelection1, ExitPenal, Loading;
    public static string LevelName;
    /// <summary>
    /// Set by LevelSelection before the GamePlay scene loads; LevelToEnable and LevelComplete read
    /// it there.
    /// </summary>
    public static int Level;
    public GameObject musicOn, musicOff;
    public static bool IsMusicOn;
    [SerializeField]
    private InappPurchases inapp;
    public GameObject _removeAdds;
    public GameObject _unlockLevels;



    void Start()
    {

        if (PlayerPrefs.GetInt("Adds", 0) == 1)
        {
            _removeAdds.SetActive(false);
        }

        // Checked before the default below is written, so on first run GetInt returns 0 and the
        // button stays visible.
        if (PlayerPrefs.GetInt("levels") >= 20)
        {
            _unlockLevels.SetActive(false);
        }
        if (!PlayerPrefs.HasKey("levels"))
        {
            PlayerPrefs.SetInt("levels", 1);
        }
        Time.timeScale = 1f;
        // When GamePlay.isnext is set, the menu opens straight on level selection instead of the
        // main panel.
        if (GamePlay.isnext)
        {
            LevelSelection1.SetActive(true);
            MenuPenal.SetActive(false);
        }
        // A stored 0, or no stored value, means music on; the toggle in Buttons writes 0 or 1.
        IsMusicOn = PlayerPrefs.GetInt("music") == 0;

        if (IsMusicOn)
        {
            musicOn.SetActive(true);
            musicOff.SetActive(false);
            AudioListener.pause = false;

        }
        else
        {

            musicOn.SetActive(false);
            musicOff.SetActive(true);
            AudioListener.pause = true;
        }
    }
    void Update()
    {
        // Escape steps back. Level selection returns to the menu, and the menu opens the exit
        // panel plus an ad when "Adds" is 0. The exit panel returns to the menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (LevelSelection1.activeSelf)
            {
                MenuPenal.SetActive(true);
                LevelSelection1.SetActive(false);
                ExitPenal.SetActive(false);
            }
            else if (MenuPenal.activeSelf && !ExitPenal.activeSelf)
            {
                MenuPenal.SetActive(false);
                LevelSelection1.SetActive(false);
                ExitPenal.SetActive(true);
                if(PlayerPrefs.GetInt("Adds", 0) == 0)
                {
                    AdsManager.Instance.showStartAppandApplovin();
                }
            }
            else if (ExitPenal.activeSelf)
            {
                MenuPenal.SetActive(true);
                LevelSelection1.SetActive(false);
                ExitPenal.SetActive(false);
            }

        }

    }

    /// <summary>
    /// Each name is tested in its own if, so only the matching branch runs and an unknown name does
    /// nothing.
    /// </summary>
    public void Buttons(string buttonName)
    {
        if (buttonName == "play")
        {
            MenuPenal.SetActive(false);
            LevelSelection1.SetActive(true);
            ExitPenal.SetActive(false);
        }
        if (buttonName == "rateus")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app");
        }
       

        if (buttonName == "Add11")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.otherapp1");
        }
        if (buttonName == "Add22")
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.otherapp2");
        }

        if (buttonName == "exit")
        {
            MenuPenal.SetActive(false);
            LevelSelection1.SetActive(false);
            ExitPenal.SetActive(true);
        }
        if (buttonName == "yes")
        {
            Application.Quit();
        }
        if (buttonName == "no")
        {
            MenuPenal.SetActive(true);
            ExitPenal.SetActive(false);
        }
        if (buttonName == "Home")
        {
            Loading.SetActive(true);
            Application.LoadLevel("Menu");
        }
        // Same panel cycle as Escape, but without the ad and without first checking whether the
        // exit panel is open.
        if (buttonName == "back")
        {
            if (LevelSelection1.activeSelf)
            {
                MenuPenal.SetActive(true);
                LevelSelection1.SetActive(false);
                ExitPenal.SetActive(false);
            }
            else if (MenuPenal.activeSelf)
            {
                MenuPenal.SetActive(false);
                LevelSelection1.SetActive(false);
                ExitPenal.SetActive(true);
            }
            else if (ExitPenal.activeSelf)
            {
                MenuPenal.SetActive(true);
                LevelSelection1.SetActive(false);
                ExitPenal.SetActive(false);
            }
        }
        if (buttonName == "music")
        {
            IsMusicOn = !IsMusicOn;
            if (IsMusicOn)
            {
                musicOn.SetActive(true);
                musicOff.SetActive(false);
                PlayerPrefs.SetInt("music", 0);
                AudioListener.pause = false;
            }
            else
            {
                musicOn.SetActive(false);
                musicOff.SetActive(true);
                PlayerPrefs.SetInt("music", 1);
                AudioListener.pause = true;

            }
        }

    }
    /// <summary>
    /// Level is assigned before the scene load so the gameplay scripts see the chosen number;
    /// button N passes N, and the ad request comes after the load call.
    /// </summary>
    public void LevelSelection(int LevelNum)
    {
		Loading.SetActive (true);
        Level = LevelNum;
        Application.LoadLevel("GamePlay");
        if (PlayerPrefs.GetInt("Adds", 0) == 0)
        {
            AdsManager.Instance.ShowInterstitial();
        }
    }
    /// <summary>
    /// Product ids are passed as plain strings to InappPurchases.
    /// </summary>
    public void removeAdds()
    {
        inapp.Purchase("removeads");
    }
    public void unlockLevels()
    {
        inapp.Purchase("levelunlocks");
    }
}
