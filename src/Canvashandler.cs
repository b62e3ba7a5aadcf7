/*
 * Turns the canvas, its scaler and its raycaster back on each time this object is enabled.
 * Disabling the object leaves them as they are.
 */
using UnityEngine;
using UnityEngine.UI;
public class Canvashandler : MonoBehaviour {
	public Canvas _Thiscanvas;
	public CanvasScaler _Thiscanvasscaler;
	public GraphicRaycaster _Thisgraphicraycaster;
	void OnEnable()
	{
		_Thiscanvas.enabled=true;//Enable Canvas
		_Thiscanvasscaler.enabled=true;//Enable Canvas Scaler
		_Thisgraphicraycaster.enabled=true;// Enable Graphicraycaster
	}
	void OnDisable()
	{

	}
}
