using UnityEngine;

public class swapMaterials : MonoBehaviour
{

	public Shader toon;

	// Use this for initialization
	void Start ()
	{
		// Renders the main camera once with the toon shader, replacing objects' shaders by
		// "cartoon" tag and skipping those without it.
		Camera.main.RenderWithShader(toon, "cartoon");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
