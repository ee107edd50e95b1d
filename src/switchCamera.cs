using UnityEngine;

public class switchCamera : MonoBehaviour
{
    public bool toggleCamera;
    public GameObject SwitchedCamera;
    public GameObject MainCamera;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyUp(KeyCode.I) || CnControls.CnInputManager.GetButtonUp("CameraSwitch_I"))
        {
            toggleCamera = !toggleCamera;
            CameraSwitcher();
        }
    }
    void CameraSwitcher()
    {
        if (toggleCamera == true)
        {
            // Only the Camera components change; both game objects stay active.
            SwitchedCamera.GetComponent<Camera>().enabled = true;
            MainCamera.GetComponent<Camera>().enabled = false;
        }
        else if (toggleCamera == false)
        {
            SwitchedCamera.GetComponent<Camera>().enabled = false;
            MainCamera.GetComponent<Camera>().enabled = true;
        }
    }
}
