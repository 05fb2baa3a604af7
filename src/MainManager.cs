using UnityEngine;

/// <summary>
/// The game's hub: its sounds and the vehicle the player is in (null on foot).
/// </summary>
public class MainManager : MonoBehaviour {
	public static MainManager MAIN_MANAGER;
	public SoundManager soundManager;
	public Transform lastRealVehicle;

	void Awake()
	{
		MAIN_MANAGER = this;
	}
}
