using UnityEngine;

public class TextureMover : MonoBehaviour 
{
    // Scroll main texture based on time

    public Material _Material; //text material to animate
    public float _Speed = 1.0f; //scrolling speed
	
    void Update() 
    {
        // The offset grows without reset; at speed 0.5, after 4 seconds it is 2.
        float offset = Time.time * _Speed;
        _Material.SetTextureOffset("_MainTex", new Vector2(offset, 0));
    }
}
