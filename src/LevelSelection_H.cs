/*
 * Drives the level selection screen: on start it hides lock overlays for levels unlocked in
 * PlayerPrefs, and its play and back handlers show the loading screen and change scene, handing
 * the chosen level over through the GameManager singleton.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LevelSelection_H : MonoBehaviour
{
    public int no = 1;
    int lastno;
    public GameObject[] LevelLock;
    public GameObject Loading;
    public AudioClip buttonaudio;
    Sprite NormelImg;

    void Awake()
    {
    }

    void Start()
    {
        UnlockLevel();
    }
    public void OnPlay()
    {
        // With no at 0 pressing play does nothing; no starts at 1.
        if (no != 0)
        {
            Loading.SetActive(true);
            ShowKeyValues();
            Singleton<Z.GameManager>.Instance.SelectedLevel = no;
            SceneManager.LoadScene("Env");
        }
    }
    public void OnBack()
    {
        Loading.SetActive(true);
        Camera.main.GetComponent<AudioSource>().PlayOneShot(buttonaudio);
        SceneManager.LoadScene("Menus");
    }
    public void UnlockLevel()
    {
        // GetInt returns 0 when the key is absent, so a fresh install unlocks only the first
        // level.
        int unlocklevel = PlayerPrefs.GetInt(GameConstants.keyForUnlockedLevels);

        if (unlocklevel == 0)
        {
            LevelLock[0].SetActive(false);
        }
        else if (unlocklevel > 0)
        {
            // The loop is inclusive: a saved value of 2 hides LevelLock[0], [1] and [2], so
            // LevelLock needs at least unlocklevel + 1 entries; negative values hide none.
            for (int i = 0; i <= unlocklevel; i++)
            {
                LevelLock[i].SetActive(false);
            }
        }
        ShowKeyValues();
    }
    void ReSet()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt(GameConstants.keyForUnlockedLevels, 0);
        PlayerPrefs.SetInt(GameConstants.keyForLevel, 0);

    }
    public void ShowKeyValues()
    {
        int level = PlayerPrefs.GetInt(GameConstants.keyForLevel);
        int unlocklevel = PlayerPrefs.GetInt(GameConstants.keyForUnlockedLevels);
    }
}
