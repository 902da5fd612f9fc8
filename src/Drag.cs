using UnityEngine;
using System.Collections;
using BitBenderGames;

/// <summary>
/// OnMouse events only fire on objects with a collider.
/// </summary>
[RequireComponent(typeof(BoxCollider))]
public class Drag : MonoBehaviour {
	private Vector3 screenPoint;
	private Vector3 offset;

	void OnEnable () {
	}
	
	void OnMouseDown(){
		screenPoint = Camera.main.WorldToScreenPoint(gameObject.transform.position);
		// Keeps the offset from the cursor to the object so it does not snap its centre to the
		// pointer.
		offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenPoint.z));
		// Stops the camera panning while an object is dragged, and a re-enable timer left by the
		// last release.
		StopAllCoroutines ();
		Camera.main.GetComponent<MobileTouchCamera> ().enabled = false;
	}
	
	void OnMouseDrag(){
		var curScreenPoint = new Vector3(Input.mousePosition.x,Input.mousePosition.y, screenPoint.z);
		var curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + offset;
		transform.position = curPosition;
	}

	void OnMouseUp(){
		// Stopping by a new enumerator does not stop the running one; the press before this
		// release has already stopped any earlier timer.
		StopCoroutine (EnableMobielTouch());
		StartCoroutine (EnableMobielTouch());
	}

	IEnumerator EnableMobielTouch(){
		// The short delay keeps the end of a drag from being read as a camera pan.
		yield return new WaitForSeconds (0.25f);
		Camera.main.GetComponent<MobileTouchCamera> ().enabled = true;
	}

}
