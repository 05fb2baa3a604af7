// The example: loads the scene and plays it as a player would, printing what the screen shows.
using System;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

// A saved game: 500 cash, one grenade, no bazooka.
PlayerPrefs.SetInt ("actualTotalCash", 500);
// Only cash and grenade are saved; bazooka has no key, and PlayerPrefs.GetInt reads a missing key
// as 0, so the bazooka stock starts empty.
PlayerPrefs.SetInt ("grenade", 1);
// The prefs are written before Load because Load adds ConfigSaver, whose Awake reads the cash key
// at that moment.
Scene s = Scene.Load ();

foreach (mealChartPropertise meal in new [] {
	new mealChartPropertise { mealSprite = new Sprite { name = "burger.png" }, MealPrice = 5, MealName = "Burger", MealCalorie = 540 },
	new mealChartPropertise { mealSprite = new Sprite { name = "salad.png" }, MealPrice = 3, MealName = "Salad", MealCalorie = 150 } }) {
	s.mealChart.SetMealChart (meal);
	mealPropertise m = s.mealChart.meal1;
	Console.WriteLine ($"Meal chart: [{m.mealImage.sprite.name}] {m.mealName.text} |{m.mealPrice.text} | {m.mealCalorie.text} kcal");
}

// Each animation is sampled at 0, 2, 4 and 6 s, and the Run after the last sample makes 8 s, or 64
// frames, before the next animation starts.
foreach ((string name, Action play) in new (string, Action) [] { ("CashAnim", s.talk.CashAnim), ("MeetingAnim", s.talk.MeetingAnim) }) {
	play ();
	for (int second = 0; second <= 6; second += 2) {
		Console.WriteLine ($"{name} at {second} s: player AnimNumber {s.playerAnimator.GetInteger ("AnimNumber")}, boss AnimNumber {s.bossAnimator.GetInteger ("AnimNumber")}");
		s.Run (2f);
	}
}

Console.WriteLine ($"Fire grenade: {s.weapons.GrenadeStock ()}; HUD grenades {s.hud.grenadeCount.text}");
Console.WriteLine ($"Fire grenade: {s.weapons.GrenadeStock ()}; grenade shop open {s.weapons.grenadeCartPanel.activeSelf}");
// Index 1 of the grenade panel is the pack at 250 for 15, and 500 cash covers it, so the
// confirmation panel opens.
s.weapons.GetGrenadeAmmo (1);
Console.WriteLine ($"Grenade pack 2 (250 for 15): confirmation open {s.confirmPanel.activeSelf}");
// Buying leaves 500 − 250 = 250 cash and takes grenades from the 0 left after firing to 15.
s.weapons.AmmoBuy ();
Console.WriteLine ($"Bought: HUD cash {s.hud.cash.text}, HUD grenades {s.hud.grenadeCount.text}, sound {s.sound.effectSource.clip.name}, shop open {s.weapons.grenadeCartPanel.activeSelf}");
Console.WriteLine ($"Fire bazooka: {s.weapons.BazookaStock ()}; bazooka shop open {s.weapons.bazookaCartPanel.activeSelf}");
// The 450 pack now costs more than the 250 left, and IronSource's ready flag is never set here, so
// the rate-us panel is expected rather than the video ad.
s.weapons.GetBazookaAmmo (1);
Console.WriteLine ($"Bazooka pack 2 (450 for 5): confirmation open {s.confirmPanel.activeSelf}, video ad open {s.weapons.videoAdPanel.activeSelf}, rate us open {s.rateUsPanel.activeSelf}");
s.weapons.CloseWeaponPanel ();

void Wind (string when)
{
	Console.WriteLine ($"Wind {when}: sound playing {s.sound.windSource.isPlaying}, ring {s.ring.fillAmount}, hand movement {s.pedAnimator.GetFloat ("HandMovement")}");
	foreach (Rigidbody body in new [] { s.roadProp, s.walker, s.police, s.realCar })
		Console.WriteLine ($"  {body.name}: shown {body.gameObject.activeSelf}, lifted {!body.useGravity}, upward speed {body.velocity.y}");
}
// The stub input reports this press on the next frame, and Run(1.5f) holds it for 12 frames.
CrossPlatformInputManager.SetButtonDown ("WindButton");
s.Run (1.5f);
Wind ("held 1.5 s");
CrossPlatformInputManager.SetButtonUp ("WindButton");
// One more frame lets the scripts read the release.
s.Run (Scene.Step);
Wind ("let go");
