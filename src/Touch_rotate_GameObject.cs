/*
 * Each frame, rotates this object by the mouse's axis movement times five: vertical movement about
 * X, horizontal about Y.
 */
using UnityEngine;

public class Touch_rotate_GameObject : MonoBehaviour 
{

    private float MouseX, MouseY;
    private float Speed = 5.0f;
	void Start () 
    {
	}
	
	void Update () 
    {
        MouseX = Speed * Input.GetAxis("Mouse X");
        MouseY = Speed * Input.GetAxis("Mouse Y");
        transform.Rotate(MouseY, MouseX, 0);


    }
}
