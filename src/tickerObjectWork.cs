/*
 * On enable, switches on the first animatedDialogue and Text components found in textBox or its
 * children.
 */
using UnityEngine;
using UnityEngine.UI;

public class tickerObjectWork : MonoBehaviour 
{
    public GameObject textBox;

	void Start ()
    {
        
	}

    void Update()
    {

    }

    void OnEnable()
    {
        textBox.GetComponentInChildren<animatedDialogue>().enabled = true;
        textBox.GetComponentInChildren<Text>().enabled = true;
    }
}
