using UnityEngine;

public class GamePlayManager : MonoBehaviour
{
    public GameObject _FailDialouge;
    public GameObject _SuccessDialouge;

    /// <summary>
    /// True pauses the game (time scale 0); false resumes it.
    /// </summary>
    public bool GameIsPased
    {
        get { return Time.timeScale == 0; }
        set { Time.timeScale = value ? 0 : 1; }
    }
}
