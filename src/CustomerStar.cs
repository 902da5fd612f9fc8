/*
 * Serializable set of UI references for one customer slot: its background image, its name label
 * and five star images.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class CustomerStar
{
	public Image CustomerParents;
	public Text CustomerName;
	public Image[] customerStars=new Image[5];
}
