using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// PlayerPrefs for bools, vectors and arrays. Every value is kept as one PlayerPrefs string: array
/// items are separated by '|' (string items are escaped), numbers use the invariant culture.
/// </summary>
public static class PlayerPrefsX
{
	public static void SetBool (string name, bool value)
	{
		PlayerPrefs.SetInt (name, value ? 1 : 0);
	}

	public static bool GetBool (string name, bool defaultValue = false)
	{
		return PlayerPrefs.GetInt (name, defaultValue ? 1 : 0) == 1;
	}

	public static void SetIntArray (string key, int[] values)
	{
		PlayerPrefs.SetString (key, string.Join ("|", values));
	}

	public static int[] GetIntArray (string key)
	{
		return Split (key).Select (int.Parse).ToArray ();
	}

	/// <summary>
	/// A key that was never stored gives defaultSize items of defaultValue.
	/// </summary>
	public static int[] GetIntArray (string key, int defaultValue, int defaultSize)
	{
		return PlayerPrefs.HasKey (key) ? GetIntArray (key) : Enumerable.Repeat (defaultValue, defaultSize).ToArray ();
	}

	public static void SetBoolArray (string key, bool[] values)
	{
		SetIntArray (key, values.Select (v => v ? 1 : 0).ToArray ());
	}

	public static bool[] GetBoolArray (string key, bool defaultValue, int defaultSize)
	{
		return GetIntArray (key, defaultValue ? 1 : 0, defaultSize).Select (v => v == 1).ToArray ();
	}

	public static void SetStringArray (string key, string[] values)
	{
		PlayerPrefs.SetString (key, string.Join ("|", values.Select (v => v.Replace ("\\", "\\\\").Replace ("|", "\\p"))));
	}

	public static string[] GetStringArray (string key)
	{
		return Split (key).Select (v => v.Replace ("\\p", "|").Replace ("\\\\", "\\")).ToArray ();
	}

	public static void SetVector2 (string key, Vector2 value)
	{
		SetFloats (key, value.x, value.y);
	}

	public static Vector2 GetVector2 (string key, Vector2 defaultValue)
	{
		if (!PlayerPrefs.HasKey (key))
			return defaultValue;
		float[] f = GetFloats (key);
		return new Vector2 (f [0], f [1]);
	}

	public static void SetColorArray (string key, Color[] values)
	{
		SetFloats (key, values.SelectMany (c => new[] { c.r, c.g, c.b, c.a }).ToArray ());
	}

	public static Color[] GetColorArray (string key)
	{
		float[] f = GetFloats (key);
		return Enumerable.Range (0, f.Length / 4).Select (i => new Color (f [4 * i], f [4 * i + 1], f [4 * i + 2], f [4 * i + 3])).ToArray ();
	}

	static void SetFloats (string key, params float[] values)
	{
		PlayerPrefs.SetString (key, string.Join ("|", values.Select (v => v.ToString ("R", CultureInfo.InvariantCulture))));
	}

	static float[] GetFloats (string key)
	{
		return Split (key).Select (v => float.Parse (v, CultureInfo.InvariantCulture)).ToArray ();
	}

	static string[] Split (string key)
	{
		string stored = PlayerPrefs.GetString (key, "");
		return stored.Length == 0 ? new string[0] : stored.Split ('|');
	}
}
