/*
 * Shows the complete or failed panel on request; Next sets a static flag, which outlives scene
 * loads, then loads Menu.
 */
using UnityEngine;

public class GamePlay : MonoBehaviour
{
    public GameObject CompletePenal, FailPenal;
    public static bool isnext;

    public void GameCompletePanel()
    {
        CompletePenal.SetActive(true);
    }
    public void GameFailPanel()
    {
        FailPenal.SetActive(true);
    }
    public void Next()
    {
        isnext = true;
        Application.LoadLevel("Menu");
    }
}
