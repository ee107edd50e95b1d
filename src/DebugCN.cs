/*
 * Each frame, shows the CnInputManager horizontal and vertical axis values in two UI Text fields.
 */
using UnityEngine;
using UnityEngine.UI;
using CnControls;

public class DebugCN : MonoBehaviour
{
    public Text HAxis;
    public Text VAxis;

    void Start () 
    {
	
	}
	
	void Update () 
    {
        HAxis.text = "" + CnInputManager.GetAxis("Horizontal");
        VAxis.text = "" + CnInputManager.GetAxis("Vertical");
	}
}
