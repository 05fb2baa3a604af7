/*
 * Keeps the cash in a serializable record: Awake reads it from PlayerPrefs and makes itself
 * CONFIG_SAVER, and SaveConfig writes it back.
 */
using UnityEngine;

[System.Serializable]
public class configParameters {
	public int actualTotalCash;
}
/// <summary>
/// Keeps the player's cash between runs.
/// </summary>
public class ConfigSaver : MonoBehaviour {
	public static ConfigSaver CONFIG_SAVER;
	public configParameters parameters = new configParameters ();

	void Awake()
	{
		CONFIG_SAVER = this;
		parameters.actualTotalCash = PlayerPrefs.GetInt ("actualTotalCash");
	}
	public void SaveConfig()
	{
		PlayerPrefs.SetInt ("actualTotalCash", parameters.actualTotalCash);
	}
}
