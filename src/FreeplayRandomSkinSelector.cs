using UnityEngine;

public class FreeplayRandomSkinSelector : MonoBehaviour
{
    public SpriteRenderer freeplayBG;
    public Color32[] skinTones = new Color32[3];

    private void Start()
    {
        if (GameplayConstants.currentGameMode == GameModes.FreePlay)
        {
            // The background is hidden in both modes. Free play only picks its random tint.
            freeplayBG.gameObject.SetActive(false);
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
