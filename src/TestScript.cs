/*
 * Logs, as errors, the tag of each collider entering this object's trigger.
 */
using UnityEngine;

public class TestScript : MonoBehaviour
{
    void showDialogue()
    {
        Debug.LogError("DialogueCalled");
    }
	void OnTriggerEnter (Collider cd) 
    {
        Debug.LogError( "Name:" + cd.gameObject.tag);
        Debug.LogError("name");
    }
}
