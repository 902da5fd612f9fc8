/*
 * Sets the EventSystem's drag threshold once at start, scaled by the Canvas scale.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class dpi : MonoBehaviour {

	public EventSystem dragValue;

	private GameObject panel;

	void Start(){
		if (panel == null) {
			panel = GameObject.Find("Canvas");
		}

		if (dragValue == null) {
			dragValue = GetComponent<EventSystem>();
		}

		SetDragThreshold();
	}

	void SetDragThreshold(){
		if (panel != null && dragValue != null ) {
			// magnitude includes x, y and z: a scale of (1,1,1) gives 5 × 1.732 = 8.66, cast down
			// to 8.
			dragValue.pixelDragThreshold = (int)(5f * panel.GetComponent<RectTransform>().localScale.magnitude);
		}
	}

	void OnGUI(){

	}

}
