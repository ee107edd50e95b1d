using UnityEngine;

/// <summary>
/// On the shark: it never rises above surface_height, and it needs breath while below
/// belowSurface.
/// </summary>
public class FlightScript : MonoBehaviour
{
    public float surface_height;
    public float belowSurface;
    public bool startBreathing;

    void Update()
    {
        Vector3 position = transform.position;
        if (position.y > surface_height)
        {
            position.y = surface_height;
            transform.position = position;
        }
        startBreathing = position.y < belowSurface;
    }
}
