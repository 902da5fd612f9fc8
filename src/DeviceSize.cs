/*
 * Classifies the screen's aspect ratio once in Awake and keeps it in a static that survives scene
 * loads. It also estimates the Android screen diagonal to tell phones from larger devices.
 */
using UnityEngine;

public class DeviceSize : MonoBehaviour {

	public enum ScreenAspect
	{
		ASPECT_3_2,
		ASPECT_4_3,
		ASPECT_5_3,
		ASPECT_16_9,
		ASPECT_16_10,
		ASPECT_80_47,
		ASPECT_128_69,
		ASPECT_128_75,
		ASPECT_427_240,
	}
	//Dev Aspects
	static float screenWidth;
	static float screenHeight;
	public static double devSize;
	public static ScreenAspect m_curAspectRatio;

	/// <summary>
	/// Equivalent to |W/H - aspect| &lt;= 0.02; at aspect 1.6, 16:10 matches but 5:3 does not,
	/// being 0.067 away.
	/// </summary>
	static bool isAspectRatio(int W, int H)
	{
		//if the Aspect ratio is less than 2%
		if(Mathf.Abs(((W - Camera.main.aspect * H)/H))<= 0.02f){
			return true;
		}
		return false;
	}

	/// <summary>
	/// Tests run in sequence without else, so the last match wins: at aspect 1.778 both 16:9 and
	/// 427:240 match and 427:240 is kept. With no match the value stays as it was.
	/// </summary>
	void detectAspectRatio(){

		if(isAspectRatio(3,2))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_3_2;
		}
		if(isAspectRatio(4,3))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_4_3;
		}
		if(isAspectRatio(5,3))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_5_3;
		}
		if(isAspectRatio(16,9))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_16_9;
		}
		if(isAspectRatio(16,10))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_16_10;
		}
		if(isAspectRatio(80,47))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_80_47;
		}
		if(isAspectRatio(128,69))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_128_69;
		}
		if(isAspectRatio(128,75))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_128_75;
		}
		if(isAspectRatio(427,240))
		{
			m_curAspectRatio = ScreenAspect.ASPECT_427_240;
		}
	}

	public static bool isPhone()
	{
		// Pixels over DPI gives inches: 1080x1920 at 440 DPI is about 2.45 by 4.36, a 5.0-inch
		// diagonal, so it counts as a phone, as does exactly 6.0.
		screenWidth = ((float)DisplayMetricsAndroid.WidthPixels) / DisplayMetricsAndroid.XDPI;
		screenHeight = ((float)DisplayMetricsAndroid.HeightPixels) / DisplayMetricsAndroid.YDPI;
		devSize = (Mathf.Sqrt(Mathf.Pow(screenWidth,2) + (Mathf.Pow(screenHeight,2))));
		if(devSize > 6.0f) 
		{
			return false;
		}
		else
		{
			return true;
		}
	}

	void Awake(){
		DontDestroyOnLoad (gameObject);
		detectAspectRatio ();
	}

	void Start () {
		Debug.Log ("Aspect Ratio: " + m_curAspectRatio);
	}
}
