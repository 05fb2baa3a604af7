/*
 * Runs a wind power that the player on foot fires by holding "WindButton". While it is held,
 * trigger contacts collect road props, cars, police and pedestrians into lists. A repeating
 * coroutine tells each collected object's effect component to act, and releasing the button tells
 * them to stop and empties the lists. The radial bar drains over shootDelay seconds, and a
 * cooldown of the same length limits how often the power can be fired.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using CRPC;

public class WindPower : MonoBehaviour {
	//for adding force in Death Wind power
	public List<GameObject> aiCar;
	public List<GameObject> roadPros;
	public List<GameObject> policeAi;
	public List<GameObject> policeCar;
	public List<GameObject> pedestrian;
	[SerializeField]
	Image circleBar;
	[SerializeField]
	float shootDelay = 1f;
	[SerializeField]
	float timeStamp;
	[SerializeField]
	float speed;
	[SerializeField]
	GameObject tornedoFx;

	/// <summary>
	/// shootOn is the shared flag: OnTriggerStay collects targets only while it is true,
	/// CheckTrigger keeps looping only while it is true, and Update lets the hand animation decay
	/// only while it is false.
	/// </summary>
	bool resetPos;
	[SerializeField]
	bool recharge;
	[SerializeField]
	Transform step2;
	[SerializeField]
	float m_distance;
	[SerializeField]
	Color stockColor;
	[SerializeField]
	Vector3 tornedoScale;
	[SerializeField]
	GameObject tornedoFx2;
	[SerializeField]
	Transform tornedoResetPos;
	bool targetReach;
	[SerializeField]
	float targetDistance;
	bool shootOn;
	float triggerCheckDelay = 0.5f;
	float triggerTimeStamp;
	Animator pedAnim;
	bool buttonDown;
	float animValue;
	void Update()
	{
		if (pedAnim != null) {
			if (animValue > 0 && !shootOn) {
				animValue -= Time.deltaTime;
				pedAnim.SetFloat ("HandMovement", animValue);
			}
		}
		// The bar goes from 1 to 0 in shootDelay seconds; with shootDelay at 1, about 0.016 is
		// removed per frame at 60 fps.
		if (circleBar.fillAmount > 0f) {
			circleBar.fillAmount -= Time.deltaTime / shootDelay;
		}
		// The object follows the main pedestrian and reads the button only while MainManager has
		// no current vehicle.
		if (MainManager.MAIN_MANAGER.lastRealVehicle == null) {
			transform.position = Pedestrian.MAIN_PEDESTRIAN.transform.position;
			transform.rotation = Pedestrian.MAIN_PEDESTRIAN.transform.rotation;
			// The cooldown is set when the button goes down; a release always ends the shot, even
			// a press that the cooldown blocked.
			if (CrossPlatformInputManager.GetButtonDown ("WindButton") && timeStamp <= Time.time) {
				timeStamp = shootDelay + Time.time;
				StartShoot ();
			} else if (CrossPlatformInputManager.GetButtonUp ("WindButton")) {
				EndShoot ();
			}

		}
	}

	void StartShoot()
	{
		StartCoroutine (ChangePedState ());
		circleBar.fillAmount = 1f;
		shootOn = true;

	}
	void EndShoot()
	{
		MainManager.MAIN_MANAGER.soundManager.WindPower (false);
		shootOn = false;
		AddForce (false);
		buttonDown = false;
		StartCoroutine (SetAnim ());
	}
	IEnumerator SetAnim()
	{
		yield return new WaitForSeconds (0.1f);
	}
	/// <summary>
	/// Applies force every 0.4 seconds, between two 0.2-second waits, by starting a fresh copy of
	/// itself each cycle until shootOn turns false.
	/// </summary>
	IEnumerator CheckTrigger()
	{
		yield return new WaitForSeconds (0.2f);
		AddForce ();
		yield return new WaitForSeconds (0.2f);
		if (shootOn) {
			StartCoroutine (CheckTrigger ());
		}

	}
	/// <summary>
	/// The animator is looked up once and cached. HandMovement goes to 1 at once, and Update then
	/// lowers it by deltaTime after release, so it falls to 0 in about one second. The sound and
	/// the force loop start only if the button is still held 0.5 seconds later. The pedestrian is
	/// set to idle one second after that.
	/// </summary>
	IEnumerator ChangePedState()
	{
		
		if(pedAnim == null)
		{
			pedAnim = BasicFunctions.GetTransformInChildsByName (Pedestrian.MAIN_PEDESTRIAN.transform, "PedBase").GetComponent<Animator> ();
		}

		if (pedAnim != null && !buttonDown) {
			buttonDown = true;
			pedAnim.SetFloat ("HandMovement", 1f);
			animValue = 1f;
		}

		yield return new WaitForSeconds (triggerCheckDelay);
		if (shootOn) {
			MainManager.MAIN_MANAGER.soundManager.WindPower (true);
			StartCoroutine (CheckTrigger ());
		}
		yield return new WaitForSeconds (1f);
		Pedestrian.MAIN_PEDESTRIAN.pedState = Pedestrian.cPedState.idle;
		yield return new WaitForSeconds (2f);

	}

	public void SetWindActive(bool activeState)
	{
	}
	void OnTriggerEnter(Collider col)
	{
	}
	void OnTriggerExit(Collider col)
	{
		
	}

	void OnTriggerStay(Collider col)
	{
		if (shootOn) {
			// Targets are sorted into lists by tag, with no duplicates; road props are taken only
			// if they carry DestroyRoadProps.
			if (col.tag == "RoadProps" && !roadPros.Contains (col.gameObject) && col.gameObject.GetComponent<DestroyRoadProps> ()) {
				roadPros.Add (col.gameObject);
			}
			if (col.tag == "Vehicle" || col.tag == "VehicleArea") {
				if (!aiCar.Contains (col.gameObject)) {
					aiCar.Add (col.gameObject);
				}
			}

			if (col.tag == "PoliceCar" && !policeCar.Contains (col.gameObject)) {
				policeCar.Add (col.gameObject);
			}

			if (col.tag == "HumanArea" && !pedestrian.Contains (col.gameObject)) {
				pedestrian.Add (col.gameObject);
			}
			if (col.tag == "PoliceAI" && !policeAi.Contains (col.gameObject)) {
				policeAi.Add (col.gameObject);
			}
		}
	}
	/// <summary>
	/// Passing false releases every target; the car, police car, police AI and road-prop lists are then
	/// cleared.
	/// </summary>
	void AddForce(bool activeState = true)
	{
		RoadPropsMagnetEffect (activeState);
		DestroyPedestrian (activeState);
		DestroyAiCar (activeState);
		DestroyPoliceAi (activeState);
		DestroyPoliceCar (activeState);
	}

	public void RoadPropsMagnetEffect(bool activeState)
	{
		if (roadPros.Count > 0) {
			for (int i = 0; i < roadPros.Count; i++) {
				if (roadPros [i] == null) {
					// RemoveAt(i--) keeps the loop on the element that shifted into slot i. For
					// example, in [null, a], index 0 is removed and the next pass checks a at
					// index 0.
					roadPros.RemoveAt (i--);
				} else {
					if (roadPros [i].GetComponent<DestroyRoadProps> ()) {
						roadPros [i].GetComponent<DestroyRoadProps> ().SetObject (activeState);
					}

				}
			}
			if (activeState == false) {
				roadPros.Clear ();
			}
		}
	}
	public void DestroyRoadProps()
	{
		if (roadPros.Count > 0) {
			for (int i = 0; i < roadPros.Count; i++) {
				if (roadPros [i] == null) {
					roadPros.RemoveAt (i--);
				} else {
				}
			}
			// Each pass removes index 0 and resets i to 0, so this loop empties the whole list.
			for (int i = 0; i < roadPros.Count; i++) {
				roadPros.RemoveAt (i--);
			}
		}
	}
	public void DestroyPedestrian(bool activeState)
	{
		if (pedestrian.Count > 0) {
			for (int i = 0; i < pedestrian.Count; i++) {
				if (pedestrian [i] == null) {
					pedestrian.RemoveAt (i--);
				} else {
					if (pedestrian [i].GetComponent<MagnetEffect> () != null) {
						pedestrian [i].GetComponent<MagnetEffect> ().SetObject (activeState);
					}
				}
			}
			// Unlike the other lists, pedestrians are emptied after every call, so they get a new
			// SetObject only when they touch the trigger again.
			for (int i = 0; i < pedestrian.Count; i++) {
				
				pedestrian.RemoveAt (i--);
			}
		}
	}
	public void DestroyAiCar(bool activeState)
	{
		if (aiCar.Count > 0) {
			for (int i = 0; i < aiCar.Count; i++) {
				if (aiCar [i] == null) {
					aiCar.RemoveAt (i--);
				} else {
					// For a "Vehicle" entry, the impostor receives AddWindPower and its new car's
					// MagnetEffect is switched. When that MagnetEffect exists, the entry is
					// replaced with the impostor's lastRealVehicle object, so later passes act on
					// that object instead.
					if (aiCar [i].tag == "Vehicle") {
						VehicleImpostor veh = aiCar [i].GetComponent<VehicleImpostor> ();
						if (veh) {
							veh.AddWindPower ();
							MagnetEffect mag = veh.newCar.GetComponent<MagnetEffect> ();
							if (mag) {
								mag.SetObject (activeState);
								aiCar [i] = veh.lastRealVehicle.gameObject;
							}
						}
					} else {
						if (aiCar [i].GetComponent<MagnetEffect> ()) {
							aiCar [i].GetComponent<MagnetEffect> ().SetObject (activeState);
						}
					}

				}
			}
			// The lists are cleared only on release; while the power is active, targets stay in
			// the lists and receive SetObject(true) on each cycle.
			if (activeState == false) {
				aiCar.Clear ();
			}
		}
	}
	public void DestroyPoliceAi(bool activeState)
	{
		if (policeAi.Count > 0) {
			for (int i = 0; i < policeAi.Count; i++) {
				if (policeAi [i] == null) {
					policeAi.RemoveAt (i--);
				} else {
					if (policeAi [i].GetComponent<MagnetEffect> () != null) {
						policeAi [i].GetComponent<MagnetEffect> ().SetObject (activeState);
					}
				}
			}
			if (activeState == false) {
				policeAi.Clear ();
			}
		}
	}
	public void DestroyPoliceCar(bool activeState)
	{
		if (policeCar.Count > 0) {
			for (int i = 0; i < policeCar.Count; i++) {
				if (policeCar [i] == null) {
					policeCar.RemoveAt (i--);
				} else {
					if (policeCar [i].GetComponent<MagnetEffect> () != null) {
						policeCar [i].GetComponent<MagnetEffect> ().SetObject (activeState);
					}
				}
			}
			if (activeState == false) {
				policeCar.Clear ();
			}
		}
	}
}
