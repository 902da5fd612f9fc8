/*
 * Saves the tattoo's starting scale, position and rotation on Start, and puts the scale and
 * rotation back whenever any 2D trigger is entered.
 */
using UnityEngine;

public class ScaleRestricter:MonoBehaviour 
{
	public GameObject tattoo;
	public Vector3 realScale,realPos,realRot;
	
	void Start()
	{
		realScale=tattoo.transform.localScale;
		realPos=tattoo.transform.position;
		realRot=tattoo.transform.rotation.eulerAngles;
	}

	void OnTriggerEnter2D(Collider2D col)
	{
		Debug.Log("2D Trigger Entered");
		tattoo.transform.localScale=realScale;
		tattoo.transform.rotation=Quaternion.Euler(realRot.x,realRot.y,realRot.z);
	}
}
