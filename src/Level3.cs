/*
 * Prepares the level at start: Controller is hidden, the shark is placed at startingPoint, every
 * object in objectsToEnable is activated, objectiveText and tickertext replace the first dialogue
 * string of their setters, and objectiveBox is shown.
 */
using UnityEngine;

public class Level3 : MonoBehaviour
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
    public int numberOfmeatChunksEaten;
    // Start is called before the first frame update
    void Start()
    {
        Controller.SetActive(false);
        shark.transform.position = startingPoint.transform.position;
        foreach (var item in objectsToEnable)
        {
            item.SetActive(true);
        }
        // Indexing strings[0] throws if the setter's animatedDialogue has an empty strings array,
        // which would stop the rest of Start.
        objectiveTextSetter.GetComponent<animatedDialogue>().strings[0] = objectiveText;
        objectiveBox.SetActive(true);
        tickerTextSetter.GetComponent<animatedDialogue>().strings[0] = tickertext;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
