/*
 * Fills a scene's customer portrait, name and profession from the current customer's data, and
 * also the tattoo description in the main menu and tattoo selection scenes. Start runs LoadData
 * once. Each helper turns the one-based currentCustomerID into an index and writes the same value
 * to every UI element in its list.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class DynamicCustomerFaceLoader : MonoBehaviour{
    
    public List<Image> currentCustomerImages = new List<Image>();
    public List<Text> customerNameTexts = new List<Text>();
    public List<Text> customerProfessionTexts = new List<Text>();
    public List<Text> customerTattooDescriptions = new List<Text>();
    
    public List<Sprite> allCustomerSprites = new List<Sprite>();
    
    // Use this for initialization
    void Start () {
        LoadData();
    }


    public void LoadData(){

        LoadCustomerImage();
        LoadCustomerNameAndProfesssion();

        // Description texts are filled only in these two scenes and are left unchanged elsewhere.
        if(ScenesManager.IsScene(GameScenes.MainMenu) || ScenesManager.IsScene(GameScenes.TattooSelection)){
            LoadCustomerTattooDescription();
        }

    }

    void LoadCustomerImage(){
        int currentCustomer = GameplayConstants.currentCustomerID - 1;

        for (int i = 0; i < currentCustomerImages.Count; i++) {
            // The sprite list is indexed by the same zero-based customer index as allCustomers, so
            // it needs one sprite per customer, in the same order.
            currentCustomerImages[i].sprite = allCustomerSprites[currentCustomer];
        }
    }

    void LoadCustomerTattooDescription(){
        int currentCustomer = GameplayConstants.currentCustomerID - 1;

        for (int i = 0; i < customerTattooDescriptions.Count; i++) {
            customerTattooDescriptions[i].text = GameplayConstants.allCustomers[currentCustomer].tattooDesciptionText;
        }
    }

    void LoadCustomerNameAndProfesssion(){
        int currentCustomer = GameplayConstants.currentCustomerID - 1;

        for (int i = 0; i < customerNameTexts.Count; i++) {
            customerNameTexts[i].text = GameplayConstants.allCustomers[currentCustomer].customerName;
        }

        for (int i = 0; i < customerProfessionTexts.Count; i++) {
            customerProfessionTexts[i].text = GameplayConstants.allCustomers[currentCustomer].customerProfession;
        }
    }

}
