/*
 * Each frame after movement, places a UI element over a world object by turning its viewport
 * position into offsets from the canvas centre.
 */
using UnityEngine;


public class canvasAboveObject : MonoBehaviour {

	public GameObject WorldObject;
public Camera Cam;
public Canvas Canvass;
public RectTransform UI_Element;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void LateUpdate () {

   RectTransform CanvasRect=Canvass.GetComponent<RectTransform>();
 
   Vector2 ViewportPosition=Cam.WorldToViewportPoint(WorldObject.transform.position);
   // Viewport x 0.75 on an 800-wide canvas gives 0.75*800-400 = 200.
   Vector2 WorldObject_ScreenPosition=new Vector2(
   ((ViewportPosition.x*CanvasRect.sizeDelta.x)-(CanvasRect.sizeDelta.x*0.5f)),
   ((ViewportPosition.y*CanvasRect.sizeDelta.y)-(CanvasRect.sizeDelta.y*0.5f)));
 
   UI_Element.anchoredPosition=WorldObject_ScreenPosition;
	}
}
