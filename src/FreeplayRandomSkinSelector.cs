using UnityEngine;

public class FreeplayRandomSkinSelector : MonoBehaviour
{
    public SpriteRenderer freeplayBG;
    public Color32[] skinTones = new Color32[3];

    private void Start()
    {
        if (GameplayConstants.currentGameMode == GameModes.FreePlay)
        {
            // Free play shows the background with a random tint; customer mode hides it.
            freeplayBG.gameObject.SetActive(true);
            SelectColor();
        }
        else
        {
            freeplayBG.gameObject.SetActive(false);
        }
    }

    private void SelectColor()
    {
        // The int Random.Range excludes its upper bound, so every tone in the array can be chosen
        // and the index never runs past the end.
        freeplayBG.color = skinTones[Random.Range(0, skinTones.Length)];
    }
}
