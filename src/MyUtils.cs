/*
 * Wraps PlayerPrefs, storing a bool as the int 1 or 0.
 */
using UnityEngine;

public class MyUtils : MonoBehaviour {

	public static void SetInt(string key, int value)
	{
		PlayerPrefs.SetInt(key,value);
	}

	public static int GetInt(string key)
	{
		return PlayerPrefs.GetInt(key);                                   
	}

	public static void SetString(string key, string value)
	{
		PlayerPrefs.SetString(key,value);
	}

	public static string GetString(string key)
	{
		return PlayerPrefs.GetString(key);                                   
	}

	public static void SetBool(string key, bool value)
	{
		if(value == true) 
		{
			PlayerPrefs.SetInt(key,1);
		}
		else 
		{
			PlayerPrefs.SetInt(key,0);
		}
	}

	public static bool GetBool(string key)
	{
		// PlayerPrefs.GetInt returns 0 for a key that was never set, so a missing key reads as
		// false; any stored value other than 1, such as 2, also reads as false.
		int value = PlayerPrefs.GetInt(key);

		if(value == 1)
			return true;
		else
			return false;
	}
}
