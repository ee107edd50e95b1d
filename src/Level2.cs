/*
 * Sets up the level when it starts: Controller is hidden, the shark is moved to startingPoint,
 * each object in objectsToEnable is activated, the objective and ticker strings go into their
 * animatedDialogue components, and objectiveBox is shown.
 */
using UnityEngine;

public class Level2 : MonoBehaviour
{
    public string tickertext;
    public string objectiveText;
    public GameObject shark;
    public GamePlayManager _gamemanager;
    public GameObject objectiveBox;
    public GameObject Controller;
    public GameObject startingPoint;
    public GameObject[] objectsToEnable;
    public GameObject objectiveTextSetter;
    public GameObject tickerTextSetter;

    void Start()
    {
        Controller.SetActive(false);
        shark.transform.position = startingPoint.transform.position;
        foreach (var item in objectsToEnable)
        {
            item.SetActive(true);
        }
        // Only the first entry of strings is replaced, so that array must already hold at least
        // one element or this throws.
        objectiveTextSetter.GetComponent<animatedDialogue>().strings[0] = objectiveText;

        objectiveBox.SetActive(true);
        tickerTextSetter.GetComponent<animatedDialogue>().strings[0] = tickertext;
    }

    // Update is called once per frame
    void Update()
    {

    }
}
