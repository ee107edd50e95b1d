using UnityEngine;

public class settingIt : MonoBehaviour
{
    public GameObject image1;

    // Start is called before the first frame update
    void Start()
    {
        // Aligns once at start; later moves of image1 are not followed.
        transform.position = image1.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
    }
}
