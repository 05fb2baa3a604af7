using UnityEngine;

namespace CRPC {
	/// <summary>
	/// A cheap traffic car that stands for a real car (newCar) until the real one is needed.
	/// </summary>
	public class VehicleImpostor : MonoBehaviour {
		public GameObject newCar;
		public Transform lastRealVehicle;

		/// <summary>
		/// Swaps in the real car where the impostor stands, for the wind to take.
		/// </summary>
		public void AddWindPower()
		{
			newCar.transform.position = transform.position;
			newCar.transform.rotation = transform.rotation;
			newCar.SetActive (true);
			gameObject.SetActive (false);
			lastRealVehicle = newCar.transform;
		}
	}
}
