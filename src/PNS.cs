/*
 * Registers the device for Google Cloud Messaging through the Prime31 plugin and reports the
 * registration ID to a push server. Start subscribes three event handlers before calling register.
 * A successful registration stores the ID in GameConstants, builds a query string into regURL, and
 * starts a coroutine that posts it. Incoming notifications may open their URL only while
 * GameConstants.isURLOpened is not yet true. OnDestroy removes the handlers.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;
using Prime31;

public class PNS : MonoBehaviour
{
	private string 		pnsID 		= GameConstants.pnsID.ToString();
	private const string	host 		= "push.example/android_devices/add";
	private string message 					= string.Empty;
	private const string	pnsEnvironment 	= "production";
	private const string	pnsAppVersion 	= "2.4";
	private const string	senderID 		= "YOUR_GCM_SENDER_ID";
	private string regURL;


	// Use this for initialization
	void Start()
	{	
		// Subscribing before register lets a result raised by that call reach these handlers.
		GoogleCloudMessagingManager.registrationSucceededEvent += onRegistrationReceived;
		GoogleCloudMessagingManager.notificationReceivedEvent += onNotificationReceived;
		GoogleCloudMessagingManager.registrationFailedEvent += onRegFailed;
		GoogleCloudMessaging.checkForNotifications();
		GoogleCloudMessaging.register(senderID);
	}
		
	void OnDestroy()
	{
		GoogleCloudMessagingManager.notificationReceivedEvent -= onNotificationReceived;
		GoogleCloudMessagingManager.registrationSucceededEvent -= onRegistrationReceived;
		GoogleCloudMessagingManager.registrationFailedEvent -= onRegFailed;

	}

	void OnApplicationFocus(bool focus)
	{
		// Removing a handler that is not attached does nothing, so this re-subscription works
		// whether or not Start has already run.
		if(focus == false)
		{
			
			// Each handler is removed before it is added again, so it stays attached only once.
			GoogleCloudMessagingManager.registrationSucceededEvent -= onRegistrationReceived;
			GoogleCloudMessagingManager.notificationReceivedEvent -= onNotificationReceived;
			GoogleCloudMessagingManager.registrationFailedEvent -= onRegFailed;
			GoogleCloudMessagingManager.registrationSucceededEvent += onRegistrationReceived;
			GoogleCloudMessagingManager.notificationReceivedEvent += onNotificationReceived;
			GoogleCloudMessagingManager.registrationFailedEvent += onRegFailed;
			Debug.Log("On App Focus PNS");
		}
	}

	void onNotificationReceived( Dictionary<string,object> jsonDict )
	{	
		Debug.Log("JSONDict: "+jsonDict.ToString());
		// All three keys must be present, since the Dictionary indexer throws on a missing key,
		// and int.Parse throws when badge is not an integer.
		int badge   		= int.Parse(jsonDict["badge"].ToString());
		message 			= jsonDict["message"].ToString();
		string url 			= jsonDict["open_url"].ToString();
		Debug.Log("Badge: "+badge+" URL: "+url);

		// The shared flag is set before opening, so later notifications with a URL are ignored
		// while it stays true.
		if(!string.IsNullOrEmpty(url) && GameConstants.isURLOpened != true)
		{
			GameConstants.isURLOpened = true;
			Application.OpenURL(url);
		}
	}

	void onRegistrationReceived( string regID )
	{
		Debug.Log("Registration Recieved "+regID);

		// Every branch leaves the stored ID equal to regID, and the request below is sent in each
		// case.
		if(GameConstants.PNSRegistrationID != string.Empty)
		{
			if(regID != GameConstants.PNSRegistrationID)
			{
				GameConstants.PNSRegistrationID = regID;
			}
			else{
				//No need to register again
				GameConstants.PNSRegistrationID = regID;
			}
		}
		else{
			GameConstants.PNSRegistrationID = regID;
		}

		// For regID "abc" this builds
		// "?registration_id=abc&app_id=<pnsID>&app_version=2.4&apns_env=production", with each
		// value URL-escaped.
		var regToken = new StringBuilder();
		regToken.AppendFormat("?registration_id={0}", WWW.EscapeURL( regID ));
		regToken.AppendFormat("&app_id={0}", WWW.EscapeURL( pnsID ));
		regToken.AppendFormat("&app_version={0}", WWW.EscapeURL( pnsAppVersion ));
		regToken.AppendFormat("&apns_env={0}", WWW.EscapeURL( pnsEnvironment ));
		regURL = regToken.ToString();

		StartCoroutine(RegDeviceForPush());

	}

	void onRegFailed( string error )
	{
		Debug.Log("Register Failed: "+error);
	}

	System.Collections.IEnumerator RegDeviceForPush()
	{	
		
		// The query string goes into the URL and, as UTF-8 bytes, into the body, which makes WWW
		// send a POST.
		WWW w = new WWW("https://"+host+regURL,new System.Text.UTF8Encoding().GetBytes(regURL));
		// Waits for the request to finish; the response is not read, only the query is logged.
		yield return w;		
		Debug.Log("Credentials: "+regURL+" ");
	}


}
