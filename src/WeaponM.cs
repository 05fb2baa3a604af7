/*
 * Tracks grenade, bazooka and time-bomb ammo and runs the shop flow for buying more. The Stock
 * methods spend one round when any is left and otherwise open that weapon's cart panel.
 * GetGrenadeAmmo or GetBazookaAmmo checks the price, then remembers the weapon type and cart
 * index. AmmoBuy reads those stored values, takes the price from ConfigSaver's cash, adds the
 * ammo, saves and refreshes the UI. Grenade and bazooka counts persist in PlayerPrefs; the
 * time-bomb count exists only in memory.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using CRPC;

public class WeaponM : MonoBehaviour {

	public int timeBomb = 3;
	public int grenade = 3;
	public int bazooka = 3;

	/// <summary>
	/// m_ammoPrice is the amount checkBalance compares with the cash total.
	/// </summary>
	int m_ammoPrice;
	int m_ammoCount;

	public GameObject grenadeCartPanel;
	public List<WeaponCartBtn> grenadeCartBttn;

	public GameObject bazookaCartPanel;
	public List<WeaponCartBtn> bazookaCartBttn;

	public GameObject videoAdPanel;
	/// <summary>
	/// weaponType and weaponIndex are set by GetGrenadeAmmo or GetBazookaAmmo and then read by
	/// AmmoBuy, so a purchase depends on a Get call running before it.
	/// </summary>
	string weaponType;
	int weaponIndex;
	[SerializeField]
	GameObject weaponBuyConfermationPanel;
	[SerializeField]
	GameObject RateUsPanel;
	void Start()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run both counts become 0
		// rather than their inspector value of 3.
		grenade = PlayerPrefs.GetInt ("grenade");
		bazooka = PlayerPrefs.GetInt ("bazooka");

		// Cart buttons are appended in child order after any entries already set in the inspector;
		// the index passed to the Get methods refers to this list order.
		foreach (Transform t in grenadeCartPanel.transform) {
			if (t.GetComponent<WeaponCartBtn> () != null) {
				grenadeCartBttn.Add (t.GetComponent<WeaponCartBtn> ());
			}
		}
		foreach (Transform t in bazookaCartPanel.transform) {
			if (t.GetComponent<WeaponCartBtn> () != null) {
				bazookaCartBttn.Add (t.GetComponent<WeaponCartBtn> ());
			}
		}

	}
	public void BazookaFired()
	{
		bazooka = bazooka - 1;
		PlayerPrefs.SetInt ("bazooka", bazooka);
	}
	public void GrenadeFired()
	{
		grenade = grenade - 1;
		PlayerPrefs.SetInt ("grenade", grenade);
	}
	public void TimeBombFired()
	{
		timeBomb = timeBomb - 1;
	}
	/// <summary>
	/// Returns true and spends one round when stock remains; at 0 or below it opens the bazooka
	/// cart and returns false. For example, a stock of 1 becomes 0 and returns true, and the next
	/// call opens the cart. The counter UI refreshes in both cases, using id 1 for bazooka.
	/// </summary>
	public bool BazookaStock()
	{
		bool stock = false;
		if (bazooka <= 0) {
			stock = false;
			showWeaponUI ("Bazooka");
		} else {
			stock = true;
			BazookaFired ();
		}
	
		UIManager.Instance.updateWeaponCount (1);
		return stock;
	}
	/// <summary>
	/// Same flow as BazookaStock, but for grenades, using counter id 2.
	/// </summary>
	public bool GrenadeStock()
	{
		bool stock = false;
		if (grenade <= 0) {
			stock = false;
			showWeaponUI ("Grenade");
		} else {
			GrenadeFired ();
			stock = true;
		}
		UIManager.Instance.updateWeaponCount (2);
		return stock;
	}

	/// <summary>
	/// Returns whether a time bomb was spent; unlike the other two, it opens no cart and does not
	/// refresh the UI.
	/// </summary>
	public bool TimeBombStock()
	{
		bool stock = false;
		if (timeBomb <= 0) {
			stock = false;
		} else {
			TimeBombFired ();
			stock = true;
		}
		return stock;
	}

	public void ShwoVideoAdPanel(bool toggle = true)
	{
		videoAdPanel.SetActive (toggle);
	}
	public bool checkBalance()
	{
		bool result = false;
		// Cash is deducted and saved only when the total covers the price; an equal amount is
		// enough and leaves 0.
		if (ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash >= m_ammoPrice) {
			ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash =
				ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash - m_ammoPrice;

			result = true;
			ConfigSaver.CONFIG_SAVER.SaveConfig ();
			UIManager.Instance.UpdateCash ();
		}
		else {
			
			result = false;
		}
		return result;
			
	}

	public void showWeaponUI(string weaponName)
	{
		if (weaponName == "Bazooka") {
			bazookaCartPanel.SetActive (true);
		} else if (weaponName == "Grenade") {
			grenadeCartPanel.SetActive (true);
		} else if (weaponName == "TimeBomb") {
		}
		
	}
	public void AmmoBuy()
	{
		// AmmoBuy does not check the balance again here; it uses whatever type and index the last
		// Get call stored. For example, with cash 500, a price of 200 and a count of 5, cash
		// becomes 300 and grenades go up by 5.
		if (weaponType == "Grenade") {
			ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash = ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash - grenadeCartBttn [weaponIndex].m_CartPropertise.WeaponPrice;
			grenade = grenade + grenadeCartBttn [weaponIndex].m_CartPropertise.AmmoCount;
			ConfigSaver.CONFIG_SAVER.SaveConfig ();
			UIManager.Instance.UpdateCash ();
			PlayerPrefs.SetInt ("grenade", grenade);
			UIManager.Instance.updateWeaponCount (2);
		} else if (weaponType == "Bazooka") {
			ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash = ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash - bazookaCartBttn [weaponIndex].m_CartPropertise.WeaponPrice;
			bazooka = bazooka + bazookaCartBttn [weaponIndex].m_CartPropertise.AmmoCount;
			ConfigSaver.CONFIG_SAVER.SaveConfig ();
			UIManager.Instance.UpdateCash ();
			PlayerPrefs.SetInt ("bazooka", bazooka);
			UIManager.Instance.updateWeaponCount (1);
		}
		// The sound plays and the panels close even when weaponType matches neither weapon.
		MainManager.MAIN_MANAGER.soundManager.AmmoFull ();
		CloseWeaponPanel ();
	}
	public void CloseWeaponPanel()
	{
		RateUsPanel.SetActive (false);
		weaponBuyConfermationPanel.SetActive (false);
		bazookaCartPanel.SetActive (false);
		grenadeCartPanel.SetActive (false);
	}
	public void GetGrenadeAmmo(int index = 0)
	{
		MainManager.MAIN_MANAGER.soundManager.clickSound ();
		// The fallbacks run in order: if the player can afford it, a confirmation panel opens;
		// otherwise a rewarded-video panel opens when IronSource has a video ready; otherwise the
		// rate-us panel opens.
		if (ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash >= grenadeCartBttn [index].m_CartPropertise.WeaponPrice) {
			weaponBuyConfermationPanel.SetActive (true);
			weaponType = "Grenade";
			weaponIndex = index;
		} else if (IronSource.Agent.isRewardedVideoAvailable ()) {
			videoAdPanel.SetActive (true);
		} else {
			RateUsPanel.SetActive (true);
		}
	}
	public void GetBazookaAmmo(int index = 0)
	{
		MainManager.MAIN_MANAGER.soundManager.clickSound ();
		if (ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash >= bazookaCartBttn [index].m_CartPropertise.WeaponPrice) {
			weaponBuyConfermationPanel.SetActive (true);
			weaponType = "Bazooka";
			weaponIndex = index;
		} else if (IronSource.Agent.isRewardedVideoAvailable ()) {
			videoAdPanel.SetActive (true);
		} else {
			RateUsPanel.SetActive (true);
		}
	}
}
