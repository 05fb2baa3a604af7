using UnityEngine;

/// <summary>
/// The player on foot.
/// </summary>
public class Pedestrian : MonoBehaviour {
	public enum cPedState { idle }
	public static Pedestrian MAIN_PEDESTRIAN;
	public cPedState pedState;

	void Awake()
	{
		MAIN_PEDESTRIAN = this;
	}
}
