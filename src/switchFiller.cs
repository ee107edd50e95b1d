using UnityEngine;

/// <summary>
/// This holds an inner panel and circle objects assigned in the inspector.
/// </summary>
public class switchFiller : MonoBehaviour
{
    public GameObject innerPanel;
    public GameObject[] circles;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
}
