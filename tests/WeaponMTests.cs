/*
 * Tests the weapon shop on a freshly loaded scene whose cash and stocks come from PlayerPrefs set
 * just before loading. The tests cover spending ammo, buying packs, saving cash and the panels
 * shown when cash runs short. Expected amounts follow the pack prices that Scene.Panel sets up.
 */
using UnityEngine;
using Xunit;

public class WeaponMTests {
	/// <summary>
	/// All three keys are written every time because PlayerPrefs outlives each Load in the test
	/// process, and an unwritten key would keep another test's value.
	/// </summary>
	static Scene Load (int cash, int grenade, int bazooka)
	{
		PlayerPrefs.SetInt ("actualTotalCash", cash);
		PlayerPrefs.SetInt ("grenade", grenade);
		PlayerPrefs.SetInt ("bazooka", bazooka);
		return Scene.Load ();
	}

	[Fact]
	public void StockSpendsOneOrOpensTheShopWhenEmpty ()
	{
		Scene s = Load (0, 1, 1);
		WeaponM w = s.weapons;
		Assert.True (w.GrenadeStock ());
		Assert.True (w.BazookaStock ());
		Assert.Equal (0, PlayerPrefs.GetInt ("grenade"));
		Assert.Equal (0, PlayerPrefs.GetInt ("bazooka"));
		Assert.Equal ("0", s.hud.grenadeCount.text);
		Assert.Equal ("0", s.hud.bazookaCount.text);
		Assert.False (w.grenadeCartPanel.activeSelf);
		// The stock is now 0, so firing fails and opens the grenade shop instead.
		Assert.False (w.GrenadeStock ());
		Assert.True (w.grenadeCartPanel.activeSelf);
		Assert.False (w.bazookaCartPanel.activeSelf);
		Assert.False (w.BazookaStock ());
		Assert.True (w.bazookaCartPanel.activeSelf);
		Assert.Equal (new [] { true, true, true, false }, new [] { w.TimeBombStock (), w.TimeBombStock (), w.TimeBombStock (), w.TimeBombStock () });
	}

	[Fact]
	public void BuyingAPackChargesItsPriceAndAddsItsAmmo ()
	{
		// Trace: grenade pack 1 at 250 takes 500 to 250 and gives 15 grenades, and bazooka pack 0
		// at 200 for 2 then leaves 50 and 2.
		Scene s = Load (500, 0, 0);
		s.weapons.GrenadeStock ();
		s.weapons.GetGrenadeAmmo (1);
		Assert.Same (s.sound.clickClip, s.sound.effectSource.clip);
		Assert.True (s.confirmPanel.activeSelf);
		s.weapons.AmmoBuy ();
		Assert.Equal ("250", s.hud.cash.text);
		Assert.Equal ("15", s.hud.grenadeCount.text);
		Assert.Equal (15, PlayerPrefs.GetInt ("grenade"));
		Assert.Same (s.sound.ammoFullClip, s.sound.effectSource.clip);
		Assert.False (s.confirmPanel.activeSelf);
		Assert.False (s.weapons.grenadeCartPanel.activeSelf);
		s.weapons.GetBazookaAmmo (0);
		s.weapons.AmmoBuy ();
		Assert.Equal ("50", s.hud.cash.text);
		Assert.Equal (50, PlayerPrefs.GetInt ("actualTotalCash"));
		Assert.Equal ("2", s.hud.bazookaCount.text);
		Assert.Equal (2, PlayerPrefs.GetInt ("bazooka"));
	}

	[Fact]
	public void CashIsCheckedSavedAndReadBackOnANewStart ()
	{
		Scene s = Load (0, 0, 0);
		ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash = 80;
		Assert.True (s.weapons.checkBalance ());
		Assert.Equal ("80", s.hud.cash.text);
		// A new Load runs ConfigSaver.Awake again, so reading back 80 shows that checkBalance
		// saved the cash.
		Scene.Load ();
		Assert.Equal (80, ConfigSaver.CONFIG_SAVER.parameters.actualTotalCash);
	}

	[Fact]
	public void TooLittleCashOffersAVideoOrRateUsAndThePanelsClose ()
	{
		Scene s = Load (100, 0, 0);
		WeaponM w = s.weapons;
		IronSource.Agent.rewardedVideoReadyForTest = false;
		w.GetBazookaAmmo (0);
		Assert.True (s.rateUsPanel.activeSelf);
		Assert.False (w.videoAdPanel.activeSelf);
		IronSource.Agent.rewardedVideoReadyForTest = true;
		// 100 cash is under both bazooka packs, so with a video ready the ad panel opens.
		w.GetBazookaAmmo (1);
		Assert.True (w.videoAdPanel.activeSelf);
		w.ShwoVideoAdPanel (false);
		Assert.False (w.videoAdPanel.activeSelf);
		w.GetGrenadeAmmo (1);
		// The flag lives on the static IronSource.Agent, so it is set back to false before later
		// tests run.
		IronSource.Agent.rewardedVideoReadyForTest = false;
		Assert.True (w.videoAdPanel.activeSelf);
		Assert.False (s.confirmPanel.activeSelf);
		// Pack 0 costs exactly the 100 held, which counts as enough, since the confirmation panel
		// is open afterwards.
		w.GetGrenadeAmmo (0);
		w.showWeaponUI ("Grenade");
		w.showWeaponUI ("Bazooka");
		Assert.True (s.confirmPanel.activeSelf);
		w.CloseWeaponPanel ();
		Assert.All (new [] { s.rateUsPanel, s.confirmPanel, w.grenadeCartPanel, w.bazookaCartPanel }, panel => Assert.False (panel.activeSelf));
	}
}
