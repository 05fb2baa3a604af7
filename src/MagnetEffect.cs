using UnityEngine;

/// <summary>
/// Takes the object's body up in the wind: gravity off and an upward push at each call, until let go.
/// </summary>
public class MagnetEffect : MonoBehaviour {
	public float liftForce = 10f;

	public virtual void SetObject(bool activeState)
	{
		Rigidbody body = GetComponent<Rigidbody> ();
		body.useGravity = !activeState;
		if (activeState) {
			body.AddForce (0f, liftForce, 0f);
		}
	}
}
