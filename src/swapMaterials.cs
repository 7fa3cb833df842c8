using UnityEngine;

public class swapMaterials : MonoBehaviour
{

	public Shader toon;

	// Use this for initialization
	void Start ()
	{
		// Sets the toon shader as the main camera's replacement shader, replacing objects' shaders by
		// "cartoon" tag and skipping those without it.
		Camera.main.SetReplacementShader(toon, "cartoon");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
}
