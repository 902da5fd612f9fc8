/*
 * Runs the feedback dialog. Start fills the gender and age dropdowns, and Update enables submit
 * only while the text has something besides spaces; it also closes the dialog on Escape. feedback
 * posts a form with the text, the dropdown choices and the device model. The upload coroutine
 * closes the scene on success and logs the chosen age and gender to analytics either way.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class Feedback : MonoBehaviour
{
	public static Feedback feedbackScript;
	public InputField feedbackText;
	public InputField emailText;
	public static bool isFeedbackOpen;

	string uploadurl = "http://s01.feedback-host.example/feedback/submit";
	
	public Button submitButton;
	bool hasOneKey;		
	public Dropdown age;
	public Dropdown gender;

	void Awake()
	{
		// Each Awake overwrites the static reference, so it points to the most recently woken
		// instance.
		feedbackScript = this;
	}

	void Start ()
	{ 
		gender.ClearOptions();		
		List<Dropdown.OptionData> genderOptions = new List<Dropdown.OptionData>();
		Dropdown.OptionData boyOption = new Dropdown.OptionData();
		boyOption.text = "Boy";
		Dropdown.OptionData girlOption = new Dropdown.OptionData();
		girlOption.text = "Girl";
		Dropdown.OptionData chooseOption = new Dropdown.OptionData();
		chooseOption.text = "<CHOOSE>";
		gender.transform.GetChild(0).GetComponent<Text>().text = "I am a";
		// Option order fixes the indices that GetAge and GetGender map: 0 is the CHOOSE
		// placeholder, then Girl is 1 and Boy is 2. The same chooseOption object also heads the
		// age list.
		genderOptions.Add(chooseOption);
		genderOptions.Add(girlOption);
		genderOptions.Add(boyOption);
		gender.value = 0;
		gender.AddOptions(genderOptions);
		gender.RefreshShownValue();


		age.ClearOptions();
		List<Dropdown.OptionData> ageOptions = new List<Dropdown.OptionData>();
		Dropdown.OptionData below13Option = new Dropdown.OptionData();
		below13Option.text = "Below 13";
		Dropdown.OptionData age13To16Option = new Dropdown.OptionData();
		age13To16Option.text = "13 - 16";
		Dropdown.OptionData age17To20Option = new Dropdown.OptionData();
		age17To20Option.text = "17 - 20";
		Dropdown.OptionData age21AndAboveOption = new Dropdown.OptionData();
		age21AndAboveOption.text = "21 and above";
		age.transform.GetChild(0).GetComponent<Text>().text = "My age group is";
		ageOptions.Add(chooseOption);
		ageOptions.Add(below13Option);
		ageOptions.Add(age13To16Option);
		ageOptions.Add(age17To20Option);
		ageOptions.Add(age21AndAboveOption);
		age.value = 0;
		age.AddOptions(ageOptions);
		age.RefreshShownValue();
	}

	public void feedback()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable)
        {
			sendfeedback (feedbackText.text, "std_android");
			// The dropdowns are reset only after sendfeedback returns. By then startupdating has
			// already read GetGender and GetAge, because StartCoroutine runs it up to its first
			// yield.
			age.value = 0;
			gender.value = 0;
        } 
        else
        { 
        	EtceteraAndroid.showToast("No Internet Connection", false);
        }
	}

	void Update()
	{
		hasOneKey = false;

		// Only the plain space is ignored: two spaces keep the button disabled, while " a" or a
		// lone tab enables it.
		char[] characters = feedbackText.text.ToCharArray();
		if (feedbackText.text!=null) {
			for (int i=0; i<characters.Length;i++) {
				if (characters[i].ToString ()!= " ") {
					hasOneKey = true;
				}
			}
		}

		if (hasOneKey) {
			submitButton.interactable = true;
		} else {
			submitButton.interactable = false;
		}

		// On Android the back button arrives as Escape, so it closes the dialog the same way Close
		// does.
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Close();
		}
	}

	/// <summary>
	/// Values 1 to 4 follow the age options built in Start; 0 or any other value maps to NONE.
	/// </summary>
	string GetAge(){
		if (age.value == 1) {
			return "Below13";
		} else if (age.value == 2) {
			return "13-16";
		} else if (age.value == 3) {
			return "17-20";
		} else if (age.value == 4) {
			return "Above21";
		} else {
			return "NONE";
		}
	}

	string GetGender(){
		if (gender.value == 1) {
			return "F";
		} else if (gender.value == 2) {
			return "M";
		} else {
			return "X";
		}
	}
		
	public void sendfeedback(string feedback, string gameid)
	{
		WWWForm form = new WWWForm();
		form.AddField ("game_id", gameid);
		form.AddField ("feedback", feedback);
		form.AddField ("age_group", GetAge());
		form.AddField("gender", GetGender());
		form.AddField("v", "2.4");
        form.AddField("device", SystemInfo.deviceModel);
		StartCoroutine(startupdating(new WWW(uploadurl, form)));
		Debug.Log ("Ending Feedback");
	}

	IEnumerator startupdating(WWW www)
	{
		string genderValue = GetGender();
		string ageValue = GetAge();

    	yield return www;
		// On error the dialog stays open with the text kept. Both events are logged either way.
		if (www.error==null) 
		{
	        Debug.Log("WWW Ok!: " + www.data);
	        EtceteraAndroid.showToast("Your Feedback was submitted.", false);
	        feedbackText.text = string.Empty;
	        isFeedbackOpen = false;
	        ScenesManager.CloseScene (GameScenes.Feedback);
		}
		else
		{
			Debug.Log("WWW Error: "+ www.error);
		}
		GAHelper.LogEvent("Feedback - Submit", "Gender", genderValue, 1);
		GAHelper.LogEvent("Feedback - Submit", "Age", ageValue, 1);
	}

	public void Close()
	{
		// Escape also comes here, so every exit other than a successful submit logs the Later
		// event.
		GAHelper.LogEvent ("Feedback - Later", "Tap on Submit Later");
		isFeedbackOpen = false;
		ScenesManager.CloseScene (GameScenes.Feedback);
	}
}
