// Does the engine's part: builds the scene Unity would load, as its loader would, and stands in for
// the physics by telling the wind which targets stay in its trigger each frame.
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using CRPC;

public class Scene {
	/// <summary>
	/// 0.125 s is exact in binary, so Run's sums land on whole seconds exactly: 1 s is 8 frames and
	/// 1.5 s is 12.
	/// </summary>
	public const float Step = 0.125f;
	public ButtonValue mealChart;
	public Conversation talk;
	public Animator playerAnimator, bossAnimator, pedAnimator;
	public MainManager manager;
	public SoundManager sound;
	public UIManager hud;
	public WeaponM weapons;
	public GameObject confirmPanel, rateUsPanel;
	public WindPower wind;
	public Image ring;
	public Rigidbody roadProp, walker, police, realCar;
	public VehicleImpostor impostor;
	/// <summary>
	/// Each collider here is sent to the wind as staying in its trigger on every frame, and
	/// removing one takes that target out of the trigger.
	/// </summary>
	public List<Collider> inTrigger = new List<Collider> ();

	public static Scene Load ()
	{
		Engine.LoadScene ();
		Scene s = new Scene ();
		GameObject main = new GameObject ("MainManager");
		s.manager = main.AddComponent<MainManager> ();
		s.sound = s.manager.soundManager = main.AddComponent<SoundManager> ();
		s.sound.effectSource = main.AddComponent<AudioSource> ();
		s.sound.windSource = main.AddComponent<AudioSource> ();
		s.sound.ammoFullClip = new AudioClip { name = "AmmoFull" };
		s.sound.clickClip = new AudioClip { name = "Click" };
		// Its Awake runs inside AddComponent, which reads the cash already in PlayerPrefs and
		// makes this instance CONFIG_SAVER.
		main.AddComponent<ConfigSaver> ();

		s.mealChart = Make<ButtonValue> ("MealChart");
		s.mealChart.meal1.mealImage = Make<Image> ("MealImage");
		s.mealChart.meal1.mealPrice = Make<Text> ("MealPrice");
		s.mealChart.meal1.mealName = Make<Text> ("MealName");
		s.mealChart.meal1.mealCalorie = Make<Text> ("MealCalorie");

		s.talk = Make<Conversation> ("Conversation");
		Set (s.talk, "playerAnimator", s.playerAnimator = Make<Animator> ("Player"));
		Set (s.talk, "boseAnimator", s.bossAnimator = Make<Animator> ("Boss"));

		s.weapons = Make<WeaponM> ("WeaponM");
		s.weapons.grenadeCartPanel = Panel ("GrenadeCart", 100, 5, 250, 15);
		s.weapons.bazookaCartPanel = Panel ("BazookaCart", 200, 2, 450, 5);
		s.weapons.videoAdPanel = Panel ("VideoAd");
		Set (s.weapons, "weaponBuyConfermationPanel", s.confirmPanel = Panel ("Confirm"));
		Set (s.weapons, "RateUsPanel", s.rateUsPanel = Panel ("RateUs"));
		s.hud = Make<UIManager> ("HUD");
		s.hud.weaponM = s.weapons;
		s.hud.bazookaCount = Make<Text> ("BazookaCount");
		s.hud.grenadeCount = Make<Text> ("GrenadeCount");
		s.hud.cash = Make<Text> ("Cash");

		Pedestrian player = Make<Pedestrian> ("Pedestrian");
		Transform model = new GameObject ("Model").transform;
		model.SetParent (player.transform);
		s.pedAnimator = Make<Animator> ("PedBase");
		s.pedAnimator.transform.SetParent (model);
		s.wind = Make<WindPower> ("WindPower");
		Set (s.wind, "circleBar", s.ring = Make<Image> ("CircleBar"));
		// Image's fill starts at 1 in the UI stub, so the ring is emptied here.
		s.ring.fillAmount = 0f;
		Set (s.wind, "shootDelay", 2f);

		s.roadProp = s.Target<DestroyRoadProps> ("Cone", "RoadProps");
		// While the cone is kinematic, the stubbed AddForce ignores it until
		// DestroyRoadProps.SetObject turns that off.
		s.roadProp.isKinematic = true;
		s.walker = s.Target<MagnetEffect> ("Walker", "HumanArea");
		s.police = s.Target<MagnetEffect> ("Cop", "PoliceAI");
		s.realCar = s.Target<MagnetEffect> ("Car", "VehicleArea");
		// While the real car is inactive, Run skips its collider until the impostor's AddWindPower
		// activates it.
		s.realCar.gameObject.SetActive (false);
		s.impostor = s.Target<VehicleImpostor> ("TrafficCar", "Vehicle").GetComponent<VehicleImpostor> ();
		s.impostor.newCar = s.realCar.gameObject;
		s.impostor.transform.position = new Vector3 { x = 4f, z = 2f };
		// One frame calls Start on every active behaviour and sends the first trigger stays before
		// callers read the scene.
		s.Run (Step);
		return s;
	}

	// A body standing in the wind's trigger, with the component T.
	public Rigidbody Target<T> (string name, string tag) where T : Component, new ()
	{
		GameObject o = new GameObject (name) { tag = tag };
		o.AddComponent<T> ();
		inTrigger.Add (o.AddComponent<Collider> ());
		return o.AddComponent<Rigidbody> ();
	}

	// Runs frames for that many seconds; each frame the active targets stay in the wind's trigger.
	public void Run (float seconds)
	{
		// Frames run while t < seconds: Run(1f) makes 8, and 0.2 s rounds up to 2, at t 0 and
		// 0.125.
		for (float t = 0f; t < seconds; t += Step) {
			// A destroyed target's collider tests false and an inactive one is skipped, and stays
			// are sent before Frame so that Update sees them in the same frame.
			foreach (Collider c in inTrigger)
				if (c && c.gameObject.activeSelf)
					wind.gameObject.SendMessage ("OnTriggerStay", c);
			Engine.Frame (Step);
		}
	}

	static T Make<T> (string name) where T : Component, new () => new GameObject (name).AddComponent<T> ();

	// An inactive panel holding a shop button for each price and ammo count given.
	static GameObject Panel (string name, params int[] packs)
	{
		GameObject panel = new GameObject (name);
		panel.SetActive (false);
		new GameObject ("Title").transform.SetParent (panel.transform);
		// packs holds price and ammo count in pairs, so (100, 5, 250, 15) gives pack 0 at 100 for
		// 5 rounds and pack 1 at 250 for 15.
		for (int i = 0; i < packs.Length; i += 2) {
			WeaponCartBtn pack = Make<WeaponCartBtn> ("Pack");
			pack.m_CartPropertise.WeaponPrice = packs [i];
			pack.m_CartPropertise.AmmoCount = packs [i + 1];
			pack.transform.SetParent (panel.transform);
		}
		return panel;
	}

	// A private [SerializeField] field, set as the loader would.
	static void Set (object target, string field, object value)
	{
		// A field name that does not exist makes GetField return null and SetValue throw, so names
		// such as boseAnimator must match as spelled.
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue (target, value);
	}
}
