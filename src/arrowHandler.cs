using UnityEngine;

/// <summary>
/// Turns its object toward the ship each frame.
/// </summary>
public class arrowHandler : MonoBehaviour
{
    public Transform ship;

    void Update()
    {
        transform.LookAt(ship.position);
    }
}
