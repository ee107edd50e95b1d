using UnityEngine;

public class switchingScript : MonoBehaviour
{
    public GameObject SurfaceButton;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Disabling this object makes the surface button visible again.
    /// </summary>
    private void OnDisable()
    {
        SurfaceButton.SetActive(true);
    }
}
