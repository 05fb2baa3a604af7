using UnityEngine;

/// <summary>
/// One ammo pack offered in a shop panel: its price and how many rounds it adds.
/// </summary>
[System.Serializable]
public class cartPropertise {
	public int WeaponPrice;
	public int AmmoCount;
}
public class WeaponCartBtn : MonoBehaviour {
	public cartPropertise m_CartPropertise = new cartPropertise ();
}
