using UnityEngine;

public class Destroyer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}

    public void DestroyEvent(){
		// Destroys the whole GameObject this component sits on, not just the component.
		Destroy (gameObject);
    }
}
