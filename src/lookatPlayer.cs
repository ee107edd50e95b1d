using UnityEngine;

public class lookatPlayer : MonoBehaviour
{
	public Transform cameraToLookAt;
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
		Vector3 lookAt=(cameraToLookAt.position-this.transform.position);
        // Keeping only the height difference makes LookAt turn about the vertical axis alone.
        lookAt.x = lookAt.z = 0;
        
        this.transform.LookAt(cameraToLookAt.position - lookAt);
        // Turns the object round after LookAt.
        transform.Rotate(0, 180, 0);
    }
}
