/*
 * Wraps Google Play Games sign-in, achievement unlocks and the achievements screen in static
 * methods, and keeps one instance alive across scene loads. SignIn and Achievement each start a
 * request, then attach a success handler and a failure handler to GPGManager. Whichever handler
 * fires removes both, so each pair serves a single request.
 */
using UnityEngine;
using Prime31;

public class GooglePlus : MonoBehaviour
{
	/// <summary>
	/// Set by the first instance to wake; any later copy destroys itself in Awake.
	/// </summary>
	public static GooglePlus insScript = null;

	private void Awake ()
	{
		// The instance does not exist yet, then keep this object across scenes and use it.
		if(insScript == null)
		{	
			GameObject.DontDestroyOnLoad(gameObject);
			insScript = this;
		}
		// The instance already exists, then destroy this generated object.
		else if(insScript != this)
		{
			Destroy(gameObject);
		}
	}
	#region Google Services

	public static void AchievementDashboard()
	{
		if(Application.internetReachability != NetworkReachability.NotReachable)
		{
			// When the player is not signed in, this starts sign-in instead of opening the screen,
			// so the player has to ask again once sign-in completes.
			if(IsSignedIn())
			{
				Debug.Log("Show Achievements");
				PlayGameServices.showAchievements();
			}
			else
				SignIn();
		}
		else
			EtceteraAndroid.showToast("No Internet Connection",false);
	}
	
	public static void Achievement(string id)
	{
		PlayGameServices.unlockAchievement(id,true);
		
		GPGManager.unlockAchievementFailedEvent += handleUnlockAchievementFailed;
		GPGManager.unlockAchievementSucceededEvent += handleUnlockAchievementSucceed;
	}
	public static bool IsSignedIn()
	{
		return PlayGameServices.isSignedIn();
	}
	public static void SignIn()
	{
		PlayGameServices.authenticate();
		GPGManager.authenticationSucceededEvent += authenticationSuccess;
		GPGManager.authenticationFailedEvent += authenticationFail;
	}
	
	/// <summary>
	/// The success callback ignores its string argument. Both auth handlers detach together, so a
	/// later SignIn call does not stack duplicate subscriptions.
	/// </summary>
	static void authenticationSuccess( string error )
	{		
		Debug.Log("Sign In Success");

		GPGManager.authenticationSucceededEvent -= authenticationSuccess;
		GPGManager.authenticationFailedEvent -= authenticationFail;
	}
	
	static void authenticationFail( string error)
	{
		Debug.Log("Sign In Failed: " + error);

		GPGManager.authenticationSucceededEvent -= authenticationSuccess;
		GPGManager.authenticationFailedEvent -= authenticationFail;
	}
	
	static void handleUnlockAchievementFailed( string unlockedAchievementID, string error )
	{
		Debug.Log("Achievement Failed: " + unlockedAchievementID + ", " + error);

		GPGManager.unlockAchievementFailedEvent -= handleUnlockAchievementFailed;
		GPGManager.unlockAchievementSucceededEvent -= handleUnlockAchievementSucceed;
	}
	
	/// <summary>
	/// Both arguments are only logged; nothing here updates the achieved_ flags in GameConstants.
	/// </summary>
	static void handleUnlockAchievementSucceed( string unlockedAchievementID, bool newlyUnlockedAchievement )
	{
		Debug.Log("Achievement Success: " + unlockedAchievementID + ", " + newlyUnlockedAchievement);

		GPGManager.unlockAchievementFailedEvent -= handleUnlockAchievementFailed;
		GPGManager.unlockAchievementSucceededEvent -= handleUnlockAchievementSucceed;
	}
	
	#endregion
}
