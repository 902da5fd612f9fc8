using UnityEngine;
using System.Collections.Generic;
using UnityEngine.EventSystems;

/// <summary>
/// Turns a tap or pen release into a flood fill on the skin canvas texture and records which colour
/// and palette were used.
/// </summary>
public class FillMechanism : MonoBehaviour
{
    Texture2D myImage;
    public GameObject penTip;
    public GameObject penSprite;
    Vector2 posTchDown; //Touch vs. mouse, initial press
    Vector2 posTchUp; //Current touch input of the mouse
    Vector2 posTchMove; //Difference between the two
    public EventSystem eventSystem; //Inherits current EventSystem

    private void Start() {
        // The pen tip must be the first child, since this overwrites whatever was assigned in the
        // inspector.
        penTip = gameObject.transform.GetChild(0).gameObject;
        TogglePen(GameplayConstants.isPenModeSelected);
    }

    public void TogglePen(bool shouldShow) {
        penTip.SetActive(shouldShow);
        penSprite.SetActive(shouldShow);
        // The pen's collider and drag are switched with its visuals so that a hidden pen can't
        // catch the first raycast in pen mode.
        GameplayUIManager._GameplayUIManager.penObject.GetComponent<Collider>().enabled = shouldShow;
        GameplayUIManager._GameplayUIManager.penObject.GetComponent<Drag>().enabled = shouldShow;
    }

    void FillWithTouch() {
        Ray ray = new Ray();
        RaycastHit hit;

        //Check if the mouse is currently selecting a UI element
        if (eventSystem.currentSelectedGameObject != null) {
            return;
        }
        //Get the mouse's current position in the screenspace and make a ray with it
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, Mathf.Infinity)) {
            // Only the skin canvas is painted, and other colliders in front of it block the fill.
            if (hit.collider.name != "TattooObject") {
                return;
            }
            //If ray hit the TattooObject object -
              //Grab the renderer and MeshCollider component
                var renderer = hit.transform.GetComponent<Renderer>();
                MeshCollider meshCollider = hit.collider as MeshCollider;

                //If renderer or sharedMaterial or mainTexture somehow does not exist or if the hit object is not the skin canvas -
                if (renderer == null || renderer.sharedMaterial == null || renderer.sharedMaterial.mainTexture == null || meshCollider == null || meshCollider.name != "TattooObject") {
                    return; //Return nothing
                }

                //Instantiate myImage with the renderer's current texture
                Texture2D lastFill = myImage;
                myImage = Instantiate(renderer.material.GetTexture("_MainTex")) as Texture2D;

                //Grab the mouse position at the raycast hit position relative to textureCoord
                Vector3 pixelPos = hit.textureCoord;

                //THESE WERE ADDED JUST A WORKAROUND PAST THE GUSSET'S TEXTURE SCALE BEING .75, .75
                pixelPos.x *= renderer.material.GetTextureScale("_MainTex").x;
                pixelPos.y *= renderer.material.GetTextureScale("_MainTex").y;

                // The material value is converted with Rad2Deg here and back to radians below, so
                // the net angle passed to Sin and Cos equals the stored value.
                float rotationDegrees = renderer.material.GetFloat("_RotationDegrees");
                rotationDegrees *= Mathf.Rad2Deg;

                pixelPos.x += renderer.material.GetTextureOffset("_MainTex").x;
                pixelPos.y += renderer.material.GetTextureOffset("_MainTex").y;

                float sinAngle = Mathf.Sin(rotationDegrees * Mathf.PI / 180f);
                float cosAngle = Mathf.Cos(rotationDegrees * Mathf.PI / 180f);

                Vector2 v = new Vector2(pixelPos.x, pixelPos.y);

                // Translate to the origin
                v.x = v.x - 0.5f;
                v.y = v.y - 0.5f;

                float xrot = v.x * cosAngle + v.y * sinAngle;
                float yrot = -v.x * sinAngle + v.y * cosAngle;

                // Translate back
                v.x = xrot + 0.5f;
                v.y = yrot + 0.5f;

                pixelPos.x = v.x;
                pixelPos.y = v.y;
                // At this point the UV becomes a pixel index. For example, u = 0.25 on a 1024-wide
                // texture gives x = 256.
                pixelPos.x *= myImage.width;
                pixelPos.y *= myImage.height;

                // A palette's list is created on first use, so the lookup below always finds a
                // key.
                if (!GameplayConstants.currentColorsUsed.ContainsKey(GameplayConstants.currentPalette)) {
                    GameplayConstants.currentColorsUsed.Add(GameplayConstants.currentPalette, new List<string>());
                }

                if (GameplayConstants.currentColorsUsed.ContainsKey(GameplayConstants.currentPalette)) {
                    if (!GameplayConstants.currentColorsUsed[GameplayConstants.currentPalette].Contains(GameplayConstants.currentColorID)) {
                        GameplayConstants.currentColorsUsed[GameplayConstants.currentPalette].Add(GameplayConstants.currentColorID);
                    }
                }

                if (!GameplayConstants.AllColorsUsed.Contains(GameplayConstants.currentColor)) {
                    GameplayConstants.AllColorsUsed.Add(GameplayConstants.currentColor);
                }

                // A result of 0 means the fill reached no pixel with alpha 0 or 255. In that case
                // four more seeds 8 pixels left, right, up and down are tried in turn, stopping at
                // the first one that fills, so a tap that lands on a thin outline can still colour
                // the area next to it.
                int fillResult = FloodFiller.RevisedQueueFloodFill(myImage, (int)pixelPos.x, (int)pixelPos.y, GameplayConstants.currentColor, false);

                if (fillResult == 0 && FloodFiller.RevisedQueueFloodFill(myImage, (int)pixelPos.x + 8, (int)pixelPos.y, GameplayConstants.currentColor, false) == 0 &&
                    FloodFiller.RevisedQueueFloodFill(myImage, (int)pixelPos.x - 8, (int)pixelPos.y, GameplayConstants.currentColor, false) == 0 &&
                    FloodFiller.RevisedQueueFloodFill(myImage, (int)pixelPos.x, (int)pixelPos.y + 8, GameplayConstants.currentColor, false)== 0 &&
                    FloodFiller.RevisedQueueFloodFill(myImage, (int)pixelPos.x, (int)pixelPos.y - 8, GameplayConstants.currentColor, false) == 0) {
                    Debug.Log("Django Unchained");
                }

                //Apply the updated renderer to current material's mainTexture; the copy it replaces
                //was made by the last fill and is released
                if (lastFill != null && renderer.material.mainTexture == lastFill) Destroy(lastFill);
                renderer.material.mainTexture = myImage;
        }
    }

    /// <summary>
    /// This works like the touch fill, except the seed comes from a second ray cast forward from
    /// the pen tip, and there is no retry around the outline.
    /// </summary>
    void FillWithPen() {
        // The tip is snapped back to a fixed local offset before the ray, so it always starts at
        // the same point on the pen.
        penTip.transform.localPosition = new Vector3(-.816f, -.026f, penTip.transform.localPosition.z);
        Ray ray = new Ray();
        RaycastHit hit;

        //Get the pen's current position in the screenspace and make a ray with it
        if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100f)) {
            if (!hit.collider.name.Contains("Pen")) {
                return;
            }
            RaycastHit otherHit;
            //Make another raycast that begins at will pass through the PenCollider to detect the body of skin
            if (Physics.Raycast(penTip.transform.position, penTip.transform.TransformDirection(Vector3.forward), out otherHit, Mathf.Infinity)) {
                var renderer = otherHit.transform.GetComponent<Renderer>();
                MeshCollider meshCollider = otherHit.collider as MeshCollider;

                //If renderer or sharedMaterial or mainTexture somehow does not exist or if the hit object is not the skin canvas -
                if (renderer == null || renderer.sharedMaterial == null || renderer.sharedMaterial.mainTexture == null || meshCollider == null || meshCollider.name != "TattooObject") {
                    return; //Return nothing
                }
                Texture2D lastFill = myImage;
                myImage = Instantiate(renderer.material.GetTexture("_MainTex")) as Texture2D;
                Vector3 pixelPos = otherHit.textureCoord;

                //THESE WERE ADDED JUST A WORKAROUND PAST THE GUSSET'S TEXTURE SCALE BEING .75, .75
                pixelPos.x *= renderer.material.GetTextureScale("_MainTex").x;
                pixelPos.y *= renderer.material.GetTextureScale("_MainTex").y;

                float rotationDegrees = renderer.material.GetFloat("_RotationDegrees");
                rotationDegrees *= Mathf.Rad2Deg;

                pixelPos.x += renderer.material.GetTextureOffset("_MainTex").x;
                pixelPos.y += renderer.material.GetTextureOffset("_MainTex").y;

                float sinAngle = Mathf.Sin(rotationDegrees * Mathf.PI / 180f);
                float cosAngle = Mathf.Cos(rotationDegrees * Mathf.PI / 180f);

                Vector2 v = new Vector2(pixelPos.x, pixelPos.y);

                // Translate to the origin
                v.x = v.x - 0.5f;
                v.y = v.y - 0.5f;

                float xrot = v.x * cosAngle + v.y * sinAngle;
                float yrot = -v.x * sinAngle + v.y * cosAngle;

                // Translate back
                v.x = xrot + 0.5f;
                v.y = yrot + 0.5f;

                pixelPos.x = v.x;
                pixelPos.y = v.y;
                pixelPos.x *= myImage.width;
                pixelPos.y *= myImage.height;

                if (!GameplayConstants.currentColorsUsed.ContainsKey(GameplayConstants.currentPalette)) {
                    GameplayConstants.currentColorsUsed.Add(GameplayConstants.currentPalette, new List<string>());
                }

                if (GameplayConstants.currentColorsUsed.ContainsKey(GameplayConstants.currentPalette)) {
                    if(!GameplayConstants.currentColorsUsed[GameplayConstants.currentPalette].Contains(GameplayConstants.currentColorID)) {
                        GameplayConstants.currentColorsUsed[GameplayConstants.currentPalette].Add(GameplayConstants.currentColorID);
                    }
                }

                if (!GameplayConstants.AllColorsUsed.Contains(GameplayConstants.currentColor)) {
                    GameplayConstants.AllColorsUsed.Add(GameplayConstants.currentColor);
                }

                FloodFiller.RevisedQueueFloodFill(myImage, (int)pixelPos.x, (int)pixelPos.y, GameplayConstants.currentColor, false);

                if (lastFill != null && renderer.material.mainTexture == lastFill) Destroy(lastFill);
                renderer.material.mainTexture = myImage;
            }
        }
    }

    void FixedUpdate() {
        
    }

	// Update is called once per frame
	void Update () {
    }
	void LateUpdate() {
        // Fills happen on release in LateUpdate, after the camera script has updated its drag and
        // pinch state for the frame.
        if (Input.GetMouseButtonDown(0) || Input.GetMouseButtonUp(0)) {
            if (Input.GetMouseButtonDown(0)) {
                posTchDown = Input.mousePosition;
            }

            if (Input.GetMouseButtonUp(0)) {
                // The press position is still recorded while paused, and only the fill is blocked.
                if (GameplayConstants.isGamePaused) {
                    return;
                }

                posTchUp = Input.mousePosition;
                posTchMove = posTchDown - posTchUp;

                if (GameplayConstants.isPenModeSelected) {
                    // A release 5 or more pixels from where the press started counts as a pen
                    // drag, not a tap.
                    if (posTchMove.magnitude >= 5) {
                        return;
                    }
                    FillWithPen();
                }
                else if(!GameplayConstants.isPenModeSelected){
                    // In touch mode, camera panning or zooming cancels the fill.
                    if (BitBenderGames.MobileTouchCamera.IsDragging || BitBenderGames.MobileTouchCamera.IsPinching) {
                        return;
                    }
                    FillWithTouch();
                }
            }
        }
    }

    private void OnGUI() {
        foreach (Touch touch in Input.touches) {   
        }
    }
}
