/*
 * Switches the scene to its underwater setup when the level starts: the Swim effect is turned on
 * with diving rendering, the shark's flight script gets this level's surface and below-surface
 * heights, and the background audio clip is replaced. It then hides Controller, places the shark,
 * activates objects and fills the objective and ticker texts. Each time the component is enabled,
 * the arrow handler is pointed at the ship.
 */
using UnityEngine;
using UnityEngine.UI;

public class Level4 : MonoBehaviour
{
    public GameObject underOceanEffect;
    public BackGroundAudioHelper handleAudio;
    public string tickertext;
    public AudioClip newAudio;
    public Camera mainCamera;
    public float surfaceHeight;
    public float belowHeight;
    public GameObject shipHealth;
    public string objectiveText;
    public FlightScript sharkScript;
    public GameObject ship;
    public GameObject shark;
    public GamePlayManager _gamemanager;
    public GameObject objectiveBox;
    public GameObject Controller;
    public GameObject startingPoint;
    public GameObject[] objectsToEnable;
    public GameObject objectiveTextSetter;
    public arrowHandler _ArrowHandler;
    public GameObject tickerTextSetter;
    // Start is called before the first frame update
    void Start()
    {
        underOceanEffect.GetComponent<Swim>().nowEffect = true;
        underOceanEffect.GetComponent<Swim>().SetRenderDiving();
        sharkScript.surface_height = surfaceHeight;
        sharkScript.belowSurface = belowHeight;
        Controller.SetActive(false);
        handleAudio._PlayOnStart = newAudio;
        shark.transform.position = startingPoint.transform.position;
        foreach (var item in objectsToEnable)
        {
            item.SetActive(true);
        }
        objectiveBox.SetActive(true);
        tickerTextSetter.GetComponent<animatedDialogue>().strings[0] = tickertext;
        objectiveTextSetter.GetComponent<animatedDialogue>().strings[0] = objectiveText;
    }

    void OnEnable()
    {
        // OnEnable runs on every enable, and before Start on the first one, so the ship target is
        // reassigned each time; a missing arrow handler is skipped.
        if (_ArrowHandler!=null)
        {
        _ArrowHandler.ship = ship.transform;

        }
    }
    // Update is called once per frame
    void Update()
    {
        
    }
}
