using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The HUD: the bazooka and grenade counts and the cash.
/// </summary>
public class UIManager : MonoBehaviour {
	public static UIManager Instance;
	public WeaponM weaponM;
	public Text bazookaCount;
	public Text grenadeCount;
	public Text cash;

	void Awake()
	{
		Instance = this;
	}
	/// <summary>
	/// 1 shows the bazooka count, 2 the grenade count.
	/// </summary>
	public void updateWeaponCount(int weapon)
	{
		if (weapon == 1) {
			bazookaCount.text = string.Empty + weaponM.bazooka;
		} else if (weapon == 2) {
			grenadeCount.text = string.Empty + weaponM.grenade;
		}
	}
	public void UpdateCash()
	{
		cash.text = string.Empty + ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash;
	}
}
