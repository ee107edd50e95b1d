/*
 * Swaps the main texture of two of the renderer's materials to open or close the eyes and mouth,
 * and copies isTalking into the Animator every frame. Start must run before any open or close
 * method, because it caches the materials and the closed-mouth and open-eyes textures those
 * methods restore.
 */
using UnityEngine;
using UnityEngine.Rendering;

[RequireComponent(typeof (Animator))]
public class SwitchTexture : MonoBehaviour {

    public bool isTalking = false;

    public int MouthMaterialID;
    public int EyesMaterialID;
   
	
    private Material MouthMaterial;
    private Material EyesMaterial;
	
	public Texture Mouth_Open;
	public Texture Eyes_Closed;
	
	private Texture Mouth_Closed;
	private Texture Eyes_Open;
	
	private Animator AnimatorController;
	
	// Use this for initialization
	private void Start ()
	{
	    // Both IDs must be valid indices into the renderer's materials array, or this throws.
	    MouthMaterial = GetComponent<Renderer>().materials[MouthMaterialID];
		EyesMaterial = GetComponent<Renderer>().materials[EyesMaterialID];
		
		Mouth_Closed = MouthMaterial.GetTexture("_MainTex");
		Eyes_Open = EyesMaterial.GetTexture("_MainTex");
		AnimatorController = GetComponent<Animator>();
	}

    public void Update() {
        AnimatorController.SetBool("isTalking", isTalking);
    }
	
	public void OpenEyes()
	{
		EyesMaterial.SetTexture("_MainTex", Eyes_Open);
	}
	
	public void CloseEyes()
	{
		EyesMaterial.SetTexture("_MainTex", Eyes_Closed);
	}
	
	public void OpenMouth()
	{
		MouthMaterial.SetTexture("_MainTex", Mouth_Open);
	}
	
	public void CloseMouth()
	{
		MouthMaterial.SetTexture("_MainTex", Mouth_Closed);
	}
}
