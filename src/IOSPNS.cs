using UnityEngine;

#if UNITY_IPHONE
using UnityEngine.iOS;
using NotificationServices = UnityEngine.iOS.NotificationServices;
using LocalNotification = UnityEngine.iOS.LocalNotification;
#endif

public class IOSPNS : MonoBehaviour {

	string regURL;
	private string devicePushToken = string.Empty;
	
	const string host = "pns.push.example/apns/devices/register?task=register";
	const string pnsID = "205";
	const string pnsEnvironment = "production";
	const string pnsAppVersion = "1.0";
	const string pnsAppName = "Star Tattoo Designer";

	public static GameObject Badge;
	public static TextMesh BadgeNo;
	
	#region Register to PNS Server
	void OnEnable () 
	{
	}
	#endregion
}
