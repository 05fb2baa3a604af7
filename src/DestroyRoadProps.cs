using UnityEngine;

/// <summary>
/// A road prop that stands fixed (kinematic) until the wind breaks it loose and lifts it.
/// </summary>
public class DestroyRoadProps : MagnetEffect {
	public override void SetObject(bool activeState)
	{
		if (activeState) {
			GetComponent<Rigidbody> ().isKinematic = false;
		}
		base.SetObject (activeState);
	}
}
