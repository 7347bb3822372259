using UnityEngine;

/// <summary>
/// What the game keeps between launches: the no-ads and already-rated flags, the try counter and
/// the records, each under its own PlayerPrefs key.
/// </summary>
public class PlayerPrefsClass {

	public void setNoAds(int value)
	{
		PlayerPrefs.SetInt("NoAds", value);
	}

	public int getNoAds()
	{
		return PlayerPrefs.GetInt("NoAds");
	}

	public void setAlrdRate(int value)
	{
		PlayerPrefs.SetInt("AlrdRate", value);
	}

	public int getAlrdRate()
	{
		return PlayerPrefs.GetInt("AlrdRate");
	}

	public void setTry(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
	}

	public int getTry(string key)
	{
		return PlayerPrefs.GetInt(key);
	}

	public void setData(string key, float value)
	{
		PlayerPrefs.SetFloat(key, value);
	}

	public float getData(string key)
	{
		return PlayerPrefs.GetFloat(key);
	}
}
