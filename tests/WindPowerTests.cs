/*
 * Drives the wind only through WindButton presses and Scene.Run. The tests check which trigger
 * targets lose gravity and gain upward speed, the car swap, the ring, the sound, the cooldown and
 * the release.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using Xunit;

public class WindPowerTests {
	/// <summary>
	/// The press is read on the next frame and then held for the frames that Run makes.
	/// </summary>
	static void Press (Scene s, float seconds)
	{
		CrossPlatformInputManager.SetButtonDown ("WindButton");
		s.Run (seconds);
	}
	static void LetGo (Scene s)
	{
		CrossPlatformInputManager.SetButtonUp ("WindButton");
		s.Run (Scene.Step);
	}

	[Fact]
	public void HoldingLiftsTheTargetsInTheTriggerAndLettingGoReleasesThem ()
	{
		Scene s = Scene.Load ();
		Rigidbody[] targets = { s.roadProp, s.walker, s.police, s.realCar };
		Press (s, 1.5f);
		Assert.True (s.sound.windSource.isPlaying);
		Assert.False (s.roadProp.isKinematic);
		Assert.All (targets, body => Assert.False (body.useGravity));
		Assert.All (targets, body => Assert.True (body.velocity.y > 0f));
		Assert.False (s.impostor.gameObject.activeSelf);
		Assert.Contains (s.realCar.gameObject, s.wind.aiCar);
		Assert.Equal (4f, s.realCar.transform.position.x);
		LetGo (s);
		Assert.False (s.sound.windSource.isPlaying);
		Assert.All (targets, body => Assert.True (body.useGravity));
	}

	[Fact]
	public void LettingGoReleasesALiveTargetListedAfterADestroyedOne ()
	{
		Scene s = Scene.Load ();
		// Added after Load, the barrel comes after roadProp in inTrigger; once roadProp is
		// destroyed, Run skips its collider, and the release must still reach the barrel.
		Rigidbody barrel = s.Target<DestroyRoadProps> ("Barrel", "RoadProps");
		Press (s, 1f);
		Object.Destroy (s.roadProp.gameObject);
		LetGo (s);
		Assert.True (barrel.useGravity);
	}

	[Fact]
	public void PedestriansAndRoadPropsAreUnlistedWholly ()
	{
		Scene s = Scene.Load ();
		s.Target<MagnetEffect> ("Runner", "HumanArea");
		s.Target<DestroyRoadProps> ("Barrel", "RoadProps");
		Press (s, 1f);
		// The two road props are the scene's Cone and this Barrel, and the two pedestrians are
		// Walker and Runner, both tagged HumanArea.
		Assert.Equal (2, s.wind.roadPros.Count);
		s.wind.DestroyRoadProps ();
		Assert.Empty (s.wind.roadPros);
		Assert.Equal (2, s.wind.pedestrian.Count);
		LetGo (s);
		Assert.Empty (s.wind.pedestrian);
	}

	[Fact]
	public void ANewPressWaitsOutTheCooldownWhileTheRingDrains ()
	{
		Scene s = Scene.Load ();
		Press (s, Scene.Step);
		Assert.Equal (1f, s.ring.fillAmount);
		s.Run (1f);
		// The ring is full on the first held frame and at 0.5 eight frames later.
		Assert.Equal (0.5f, s.ring.fillAmount);
		LetGo (s);
		// Pressed right after the release, the wind stays off and the ring stays at 0, while the
		// following 1 s press works.
		Press (s, 1f);
		Assert.False (s.sound.windSource.isPlaying);
		Assert.True (s.walker.useGravity);
		Assert.Equal (0f, s.ring.fillAmount);
		Press (s, 1f);
		Assert.True (s.sound.windSource.isPlaying);
	}

	[Fact]
	public void ATapShorterThanTheWindUpLeavesNoWindAfterRelease ()
	{
		Scene s = Scene.Load ();
		Press (s, Scene.Step);
		LetGo (s);
		s.Run (1f);
		Assert.False (s.sound.windSource.isPlaying);
		Assert.True (s.police.useGravity);
	}

	[Fact]
	public void APoliceAIOutOfTheTriggerIsNotTakenByTheNextUse ()
	{
		Scene s = Scene.Load ();
		Press (s, 1f);
		LetGo (s);
		// Out of inTrigger, the cop gets no more stays, so the next use must not lift it.
		s.inTrigger.Remove (s.police.GetComponent<Collider> ());
		s.Run (1f);
		Press (s, 1f);
		Assert.False (s.walker.useGravity);
		Assert.True (s.police.useGravity);
	}

	[Fact]
	public void NoWindFromAVehicle ()
	{
		Scene s = Scene.Load ();
		// A non-null lastRealVehicle means the player is in a vehicle, where no wind is made.
		s.manager.lastRealVehicle = s.realCar.transform;
		Press (s, 1.5f);
		Assert.False (s.sound.windSource.isPlaying);
		Assert.Equal (0f, s.ring.fillAmount);
		Assert.True (s.walker.useGravity);
	}

	[Fact]
	public void UntaggedObjectsAndPlainRoadPropsAreNotTaken ()
	{
		Scene s = Scene.Load ();
		// Both tag and component count: an Untagged DestroyRoadProps and a RoadProps body with
		// only MagnetEffect stay down, while Walker is lifted.
		Rigidbody bin = s.Target<DestroyRoadProps> ("Bin", "Untagged");
		Rigidbody sign = s.Target<MagnetEffect> ("Sign", "RoadProps");
		Press (s, 1.5f);
		Assert.True (bin.useGravity);
		Assert.True (sign.useGravity);
		Assert.False (s.walker.useGravity);
	}
}
