/*
 * Builds the scene before the first frame: the manager objects, then one panel prefab for each
 * GameState. Build resets the engine, creates each manager and wires its references, and hands
 * GameNavigationController the prefabs that Prefab builds in GameState order. It switches on all
 * the roots together only at the end, after every reference is set. Prefab lays out by hand the
 * parts a panel's code needs. Fill then gives each remaining empty public field a new object named
 * after the field. Array lengths come from counting catalog art in Resources, else from the sizes
 * table, else 17.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using unitycoder_MobilePaint;
using UnityEngine;
using State = GameNavigationController.GameState;

/// <summary>
/// Builds what Unity's scene would hold: the managers, and one panel prefab per state. A prefab's
/// public fields get new objects named after the field; the wiring below joins what the fields'
/// names, the comments and the panels' code imply.
/// </summary>
public static class Scene
{
	/// <summary>
	/// Every GameState has an entry here, and Prefab indexes this table directly, so a state left
	/// out would throw KeyNotFoundException.
	/// </summary>
	static readonly Dictionary<State, Type> panelTypes = new Dictionary<State, Type> {
		[State.GDPRConsentPopup] = typeof (GDPRConsent), [State.GDPRConsentWithdrawal] = typeof (GDPRConsentWithdrawal),
		[State.MainMenu] = typeof (MainMenuPanel), [State.SelectionScene] = typeof (SelectionScreenPanel),
		[State.SpaPanel] = typeof (SpaPanel), [State.MakeupPanel] = typeof (MakeUpPanel), [State.DressupPanel] = typeof (DressupPanel),
		[State.MehndiPanel] = typeof (MehndiPanel), [State.DoliPanel] = typeof (DoliPanel), [State.CarPanel] = typeof (CarPanel),
		[State.MandapPanel] = typeof (MandapPanel), [State.RateUsPanel] = typeof (RateScript), [State.PrivacyPolicyPanel] = typeof (PrivacyPolicyPanel),
		[State.Store] = typeof (StorePanel), [State.StoreCongratzPopup] = typeof (StoreCongratzPopup), [State.DailyBonusPopup] = typeof (DailyBonusPopup),
		[State.WatchVideoPopUp] = typeof (WatchVideoPopup), [State.TryLaterVideoPopup] = typeof (TryLaterVideoPopup), [State.Congratulations] = typeof (CongratzPopup),
	};

	/// <summary>Grids whose slots are the catalog's items, with the art folder of each.</summary>
	static readonly Dictionary<string, string> grids = new Dictionary<string, string> {
		["lenseInGrid"] = "Makeup/Lense", ["eyeshadowInGrid"] = "Makeup/EyeShadow", ["blushInGrid"] = "Makeup/Blush",
		["lipsInGrid"] = "Makeup/Lipstick", ["bindiInGrid"] = "Makeup/Bindi", ["dressInGrid"] = "Dressup/Dress",
		["hairsInGrid"] = "Dressup/Hair", ["jewelInGrid"] = "Dressup/Jewel", ["mehndiDesignsInPopup"] = "Mehndi",
		["doliDecorationInPopup"] = "Doli", ["carDecorationInPopup"] = "Car", ["mandapDecorationInPopup"] = "Mandap",
	};

	/// <summary>
	/// Lengths of the array fields that are not catalog grids, keyed by field name; Array gives any
	/// field not listed here 17 elements.
	/// </summary>
	static readonly Dictionary<string, int> sizes = new Dictionary<string, int> {
		["features"] = 5, ["faceFeatures"] = 5, ["dressFeatures"] = 3, ["screenItemsDressup"] = 3, ["makeupItemsGrid"] = 5,
		["dressupScrolls"] = 3, ["tick"] = 9, ["watchVideoButtons"] = 3, ["itemsTextures"] = 3, ["categoriesTextures"] = 3,
		["zit"] = 2, ["spots"] = 2, ["magnigfyGlass"] = 2, ["germs"] = 3, ["dragItems"] = 9,
	};

	/// <summary>
	/// Fields whose new objects start inactive, because Member deactivates them; for an array field
	/// this applies to every element.
	/// </summary>
	static readonly HashSet<string> hidden = new HashSet<string> {
		"finalScreen", "nextBtn", "logos", "tick", "dragItems", "cucumberOnScreen", "magnigfyGlass", "zit", "zitPanel",
		"dropperPanel", "eyeBlinks", "makeupItemsGrid", "dressupScrolls", "mehndiDesignPopup", "doliPopup", "carPopup",
		"mandapPopup", "mehndiInBG", "progressBar", "girlHaar", "girlSindoor", "thaal", "sindoor", "drop", "mobilePaintLayer",
	};

	public static void Build ()
	{
		// Build starts from Engine.Reset before any object is made.
		Engine.Reset ();
		// The flag is static, so it outlives an earlier Build; it is cleared before the
		// GameManager component is added.
		GameManager.applicationIsQuitting = false;

		GameObject analytics = Make ("Analytics", null);
		// Both analytics components start disabled, so GoogleAnalytics.Tracker returns null and
		// LogScreenView and LogEvent send nothing until the GoogleAnalytics component is enabled.
		analytics.AddComponent<GoogleAnalyticsV4> ().enabled = false;
		analytics.AddComponent<GoogleAnalytics> ().enabled = false;

		GameObject ads = Make ("AdsManager", null);
		AdvertisementManager adsManager = ads.AddComponent<AdvertisementManager> ();
		// While disabled, ShowBannerAd and ShowAd return at once, so no ad shows until consent
		// enables the manager.
		adsManager.enabled = false;
		// This makes one network per ad kind. Because ShowAd skips banners, each loop has one
		// candidate: MAINMENU gets the menu interstitial and INCENTIVIZED gets the rewarded video.
		// When that video is not ready, ShowAd pushes TryLaterVideoPopup.
		adsManager.adNetworks = new[] {
			Network (ads, "Banner", eAdsType.BANNER, eAdsLoop.MAINMENU),
			Network (ads, "MenuInterstitial", eAdsType.INTERSTITIAL, eAdsLoop.MAINMENU),
			Network (ads, "GameOverInterstitial", eAdsType.INTERSTITIAL, eAdsLoop.GAMEOVER),
			Network (ads, "RewardedVideo", eAdsType.VIDEO, eAdsLoop.INCENTIVIZED),
		};

		GameObject manager = Make ("GameManager", null);
		manager.tag = "GameManager";
		GameManager game = manager.AddComponent<GameManager> ();
		game._adsManager = ads;
		game._analytics = analytics;

		GameObject sound = Make ("SoundManager", null);
		SoundManager soundManager = sound.AddComponent<SoundManager> ();
		// Each public AudioClip field gets a clip named after the field, so a sound the game plays
		// is never null and can be told apart by name.
		foreach (FieldInfo f in typeof (SoundManager).GetFields ().Where (f => f.FieldType == typeof (AudioClip)))
			f.SetValue (soundManager, new AudioClip { name = f.Name });
		soundManager.inGameLoopAudioSource = Make ("InGameLoop", sound.transform).AddComponent<AudioSource> ();

		GameObject purchases = Make ("InAppPurchases", null);
		purchases.AddComponent<InAppPurchases> ();
		GameObject share = Make ("NativeShare", null);
		share.AddComponent<NativeShareTest> ();

		GameObject shine = Make ("ShineParticles", null);
		shine.AddComponent<ParticleEmitter> ();
		shine.AddComponent<AudioSource> ().clip = new AudioClip { name = "shine" };
		shine.AddComponent<EmitShineParticles> ();

		DailyBonusZalvoVo bonus = Make ("DailyBonus", null).AddComponent<DailyBonusZalvoVo> ();
		// The nine names, textures and hour slots line up by index, and DBitemsCount matches their
		// length. Resources.Load returns null for any texture path that has no art.
		bonus.itemsName = new[] { "Eye Shadow 16", "Lens 9", "Lipstick 16", "Hair 9", "Dress 10", "Mehndi 5", "Palanquin 4", "Car 4", "Canopy 4" };
		bonus.itemsTextures = new[] { "Makeup/EyeShadow/16", "Makeup/Lense/9", "Makeup/Lipstick/16", "Dressup/Hair/9", "Dressup/Dress/10", "Mehndi/5", "Doli/4", "Car/4", "Mandap/4" }
			.Select (Resources.Load<Texture2D>).ToArray ();
		bonus.hoursSlots = Enumerable.Repeat (24, 9).ToArray ();
		bonus.DBitemsCount = 9;

		GameObject navigation = Make ("GameNavigationController", null);
		// Enum.GetValues lists the states in ascending value order, matching the (int)state index
		// in PushPanel, so prefab i belongs to state i.
		navigation.AddComponent<GameNavigationController> ().panelPrefabs = Enum.GetValues<State> ().Select (Prefab).ToArray ();

		// Make leaves every root inactive, and the roots are activated only here, together, after
		// all wiring is done.
		foreach (GameObject root in new[] { analytics, ads, manager, sound, purchases, share, shine, bonus.gameObject, navigation })
			root.SetActive (true);
	}

	static BasicAdNetwork Network (GameObject ads, string name, eAdsType type, eAdsLoop loop)
	{
		// The network is a child of the ads object, configured only with its ad type and loop;
		// adPriority keeps its default.
		StandInAdNetwork network = Make (name, ads.transform).AddComponent<StandInAdNetwork> ();
		network.configuration = new AdNetworkConfiguration { adType = type, showAdAt = loop };
		return network;
	}

	/// <summary>A new object, inactive at the root and active as a child; a widget also gets a collider, a button and stopped tweens.</summary>
	static GameObject Make (string name, Transform parent, Type widget = null)
	{
		GameObject go = new GameObject (name);
		// The object is deactivated before any component is added, so a root stays dormant until
		// it is switched on. A child becomes active at once and then follows its root's activity.
		go.SetActive (false);
		if (parent != null) {
			go.transform.parent = parent;
			go.SetActive (true);
		}
		if (widget == null) return go;
		go.AddComponent (widget);
		// The collider and button make the widget pressable for Commands.Tap and Commands.Drag.
		go.AddComponent<BoxCollider> ();
		go.AddComponent<UIButton> ();
		// All four tweens are added disabled, so nothing animates until a panel's code plays it;
		// Print reports only enabled tweens as playing.
		foreach (Type tween in new[] { typeof (TweenPosition), typeof (TweenScale), typeof (TweenAlpha), typeof (TweenRotation) })
			((Behaviour)go.AddComponent (tween)).enabled = false;
		return go;
	}

	static GameObject Widget (string name, Transform parent) { return Make (name, parent, typeof (UITexture)); }

	static void Pulse (string name, Transform parent)
	{
		// The scale tween is enabled at once and ping-pongs toward 1.1 times the default size, so
		// the widget pulses from the moment it is active.
		TweenScale pulse = Widget (name, parent).GetComponent<TweenScale> ();
		pulse.to = new Vector3 (1.1f, 1.1f, 1);
		pulse.style = UITweener.Style.PingPong;
		pulse.enabled = true;
	}

	/// <summary>Fills each empty public field of the component with new objects named after it.</summary>
	static void Fill (Component c, Transform parent)
	{
		// Only fields that are still null get filled, so anything Prefab, Spa or Mehndi wired by
		// hand before calling Fill is kept.
		foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance).Where (f => f.GetValue (c) == null)) {
			Type type = f.FieldType, element = type.IsArray ? type.GetElementType () : type;
			// Panels, audio clips and non-Unity types such as strings, numbers and vectors are
			// skipped.
			if (typeof (BasePanel).IsAssignableFrom (element) || element == typeof (AudioClip) || !typeof (UnityEngine.Object).IsAssignableFrom (element)) continue;
			if (typeof (Texture).IsAssignableFrom (element)) {
				// A texture field gets no object. A single field gets one 128×128 texture named
				// after the field, and an array gets textures named field/0, field/1 and so on.
				f.SetValue (c, type.IsArray ? Array (element, f.Name, i => new Texture2D (128, 128) { name = f.Name + "/" + i }) : new Texture2D (128, 128) { name = f.Name });
				continue;
			}
			if (!type.IsArray) {
				// A field typed as a widget gets that widget type as its body; any other field
				// gets a UITexture.
				Type widget = typeof (UIWidget).IsAssignableFrom (element) ? element : typeof (UITexture);
				f.SetValue (c, Member (Make (f.Name, parent, widget), element, hidden.Contains (f.Name)));
				continue;
			}
			// An array's elements are children named 0, 1, 2… of one holder object named after the
			// field. A catalog grid's slot also shows its art and gets a child named lock.
			GameObject holder = Make (f.Name, parent);
			string folder = grids.GetValueOrDefault (f.Name);
			f.SetValue (c, Array (element, f.Name, i => {
				GameObject slot = Widget (i.ToString (), holder.transform);
				if (folder != null) {
					slot.GetComponent<UITexture> ().mainTexture = Resources.Load<Texture> (folder + "/" + i);
					Widget ("lock", slot.transform);
				}
				return Member (slot, element, hidden.Contains (f.Name));
			}));
		}
	}

	static object Member (GameObject go, Type type, bool hide)
	{
		if (hide) go.SetActive (false);
		// A GameObject field gets the object itself. Any other field reuses the component if Make
		// already added it, such as a widget, or else adds a new one.
		if (type == typeof (GameObject)) return go;
		return go.GetComponent (type) ?? go.AddComponent (type);
	}

	static Array Array (Type element, string field, Func<int, object> make)
	{
		string folder = grids.GetValueOrDefault (field);
		// For a grid, the length is the number of consecutive textures folder/0, folder/1… that
		// load, stopping at the first missing one or at 99. For example, if Makeup/Lense holds 0
		// to 11 but not 12, lenseInGrid gets 12 slots. Other fields use sizes, so tick gets 9 and
		// an unlisted field gets 17.
		int count = folder != null ? Enumerable.Range (0, 99).TakeWhile (i => Resources.Load<Texture> (folder + "/" + i) != null).Count () : sizes.GetValueOrDefault (field, 17);
		Array array = System.Array.CreateInstance (element, count);
		for (int i = 0; i < count; i++) array.SetValue (make (i), i);
		return array;
	}

	static BasePanel Prefab (State state)
	{
		// The panel root is a widget at the scene root, so the prefab stays inactive; PushPanel
		// activates only the copy it instantiates.
		GameObject root = Widget (state.ToString (), null);
		// The panel's fade tween ends at alpha 0.
		root.GetComponent<TweenAlpha> ().to = 0;
		BasePanel panel = (BasePanel)root.AddComponent (panelTypes [state]);
		Transform t = root.transform;
		switch (panel) {
		case GDPRConsent consent:
			consent.panelContainer = Widget ("panelContainer", t);
			// The container's scale tween starts from zero.
			consent.panelContainer.GetComponent<TweenScale> ().from = Vector3.zero;
			break;
		case MainMenuPanel menu:
			GameObject box = Widget ("SurprizeBox", t);
			box.GetComponent<TweenScale> ().from = Vector3.zero;
			SurprizeBox surprize = box.AddComponent<SurprizeBox> ();
			surprize.categoriesText = new[] { "Veggies Category", "Eggs Category", "Bacons Category" };
			Fill (surprize, box.transform);
			break;
		case SelectionScreenPanel map:
			string[] stages = { "Spa", "Makeup", "Dressup", "Mehndi", "Doli", "Car", "Mandap" };
			GameObject levels = Make ("levels", t);
			// There is one stop per stage, 150 apart from x = -450, so Spa sits at -450 and
			// Mandap, i = 6, at -450 + 900 = 450.
			map.stops = stages.Select ((s, i) => new Vector3 (-450 + 150 * i, 0, 0)).ToArray ();
			map.levels = stages.Select (s => Widget (s, levels.transform).GetComponent<TweenScale> ()).ToArray ();
			map.levelBuildings = stages.Select (s => Widget ("building", map.levels.First (l => l.name == s).transform).GetComponent<UITexture> ()).ToArray ();
			// Only Spa starts pressable; every later level loses its collider, and its building is
			// greyed.
			for (int i = 1; i < stages.Length; i++) {
				map.levels [i].GetComponent<BoxCollider> ().enabled = false;
				map.levelBuildings [i].color = Color.grey;
			}
			break;
		case RateScript rate:
			rate.starsRoot = Make ("starsRoot", t);
			for (int i = 1; i <= 5; i++) Widget (i.ToString (), rate.starsRoot.transform);
			break;
		case SpaPanel spa:
			Spa (spa, t);
			break;
		case MakeUpPanel makeup:
			GameObject girl = Widget ("girl", t);
			makeup._girlPos = girl.GetComponent<TweenPosition> ();
			makeup._girlPos.to = new Vector3 (-250, -40, 0);
			makeup._girlScale = girl.GetComponent<TweenScale> ();
			makeup._girlScale.to = new Vector3 (1.2f, 1.2f, 1);
			makeup.features = new[] { "lens", "eyeShadow", "bindi", "blush", "lips" }.Select (n => Widget (n, girl.transform).GetComponent<UITexture> ()).ToArray ();
			foreach (string button in new[] { "Lense", "EyeShadow", "Bindi", "BlushOn", "Lips" }) Widget (button, t);
			break;
		case DressupPanel dressup:
			foreach (string button in new[] { "Dress", "Hair", "Jewellery" }) Widget (button, t);
			break;
		case MehndiPanel mehndi:
			Mehndi (mehndi, t);
			break;
		// Doli and Car each get only a pulsing Thaal before Fill.
		case DoliPanel _:
		case CarPanel _:
			Pulse ("Thaal", t);
			break;
		case MandapPanel mandap:
			Pulse ("ThaalButton", t);
			mandap.Girl = Widget ("Girl", t).GetComponent<TweenPosition> ();
			mandap.Girl.from = new Vector3 (-300, 0, 0);
			mandap.thaal = Widget ("thaal", t).GetComponent<TweenScale> ();
			// The mandap's thaal starts hidden and with its collider off, so it cannot be pressed.
			mandap.thaal.GetComponent<BoxCollider> ().enabled = false;
			mandap.thaal.gameObject.SetActive (false);
			break;
		}
		// Fill runs last, so the fields set in the switch above are kept and only the rest get new
		// objects.
		Fill (panel, t);
		return panel;
	}

	static void Spa (SpaPanel spa, Transform t)
	{
		string[] table = { "MakeupRemover", "Shower", "Soap", "Cleanser", "Scrub", "Wipe", "Cucumber", "PimplePop", "Dropper" };
		GameObject tableRoot = Make ("tableItems", t);
		spa.tableItems = table.Select ((n, i) => {
			UITexture item = Widget (n, tableRoot.transform).GetComponent<UITexture> ();
			// The first table item sits at x 0, and the other eight share x 525; all sit at y
			// -380.
			item.transform.localPosition = new Vector3 (i == 0 ? 0 : 525, -380, 0);
			item.GetComponent<TweenPosition> ().duration = 0.5f;
			return item;
		}).ToArray ();
		spa.blackPanel = Widget ("blackPanel", t).GetComponent<TweenAlpha> ();
		spa.blackPanel.from = 0;
		// The black panel's fade starts from 0, and its widget starts invisible.
		spa.blackPanel.GetComponent<UIWidget> ().alpha = 0;
		// Fill must run before the code below, which reads spa.dragItems (nine slots, per sizes)
		// and spa.dropperPanel (hidden); Fill creates both.
		Fill (spa, t);

		GameObject girl = Widget ("girl", t);
		GameObject face = Widget ("Face", girl.transform);
		face.tag = "Face";
		face.transform.localPosition = new Vector3 (0, 100, 0);
		UITexture Layer (string name, float alpha) { UITexture layer = Widget (name, girl.transform).GetComponent<UITexture> (); layer.alpha = alpha; return layer; }
		// Eye makeup starts fully visible, while water and both foams start invisible until the
		// tools raise them.
		UITexture eyeMakeup = Layer ("eyeMakeup", 1), water = Layer ("water", 0), soapFoam = Layer ("soapFoam", 0), scrubFoam = Layer ("scrubFoam", 0);
		GameObject progress = Widget ("progress", t);
		UITexture bar = Widget ("progressBar", progress.transform).GetComponent<UITexture> ();
		bar.fillAmount = 0;
		GameObject star = Widget ("star", progress.transform);
		star.transform.localPosition = new Vector3 (0, -180, 0);

		string[] tools = { "RemoverTool", "ShowerTool", "SoapTool", "CleanserTool", "ScrubTool", "WipeTool" };
		// The six tools fill the first six of the nine dragItems slots. Each slot becomes the
		// draggable holder with a ToolController, and its named child carries the behaviour;
		// Commands.Drag climbs from that child to the holder.
		for (int i = 0; i < tools.Length; i++) {
			Tool (spa.dragItems [i]);
			GameObject tool = Widget (tools [i], spa.dragItems [i].transform);
			switch (i) {
			case 0: MakeUpRemover remover = tool.AddComponent<MakeUpRemover> (); remover.progressBar = bar; remover._panel = spa; remover.eyeMakeup = eyeMakeup; remover.star = star; break;
			case 1:
			// The shower and the cleanser both use Sponge, wired to the same water and soap foam
			// layers.
			case 3: Sponge sponge = tool.AddComponent<Sponge> (); sponge.progressBar = bar; sponge._panel = spa; sponge.water = water; sponge.soapFoam = soapFoam; sponge.star = star; break;
			case 2: Soap soap = tool.AddComponent<Soap> (); soap.progressBar = bar; soap._panel = spa; soap.soapFoam = soapFoam; soap.star = star; break;
			case 4: Scrub scrub = tool.AddComponent<Scrub> (); scrub.progressBar = bar; scrub._panel = spa; scrub.scrubFoam = scrubFoam; scrub.star = star; break;
			case 5: Wipe wipe = tool.AddComponent<Wipe> (); wipe.progressBar = bar; wipe._panel = spa; wipe.scrubFoam = scrubFoam; wipe.star = star; wipe.progress = progress; break;
			}
		}

		// The dropper lives inside the hidden dropperPanel, so it stays inert until that panel is
		// shown.
		GameObject dropperTool = Widget ("DropperTool", spa.dropperPanel.transform);
		Tool (dropperTool);
		Dropper dropper = dropperTool.AddComponent<Dropper> ();
		dropper.dropperPanel = spa.dropperPanel;
		dropper.nextBtn = spa.nextBtn;
		dropper.zitSpots = spa.spots;
		GameObject germs = Make ("Germs", spa.dropperPanel.transform);
		// There are three germs named 0 to 2, each tagged Germ.
		dropper.germs = Enumerable.Range (0, 3).Select (i => { GameObject germ = Widget (i.ToString (), germs.transform); germ.tag = "Germ"; return germ; }).ToArray ();
		Fill (dropper, dropperTool.transform);
	}

	static void Tool (GameObject dragged)
	{
		// Every draggable starts at (0, -250) and has initial_pos_flag set.
		dragged.AddComponent<ToolController> ().initial_pos_flag = true;
		dragged.transform.localPosition = new Vector3 (0, -250, 0);
	}

	static void Mehndi (MehndiPanel mehndi, Transform t)
	{
		GameObject tableRoot = Make ("tableItems", t);
		mehndi.tableItems = new[] { "Book", "Cone", "Fan", "Shower" }.Select ((n, i) => {
			GameObject item = Widget (n, tableRoot.transform);
			Widget ("gesture", item.transform);
			// Only the book starts visible; the cone, fan and shower table items stay hidden.
			item.SetActive (i == 0);
			return item.GetComponent<UITexture> ();
		}).ToArray ();
		GameObject dragRoot = Make ("dragItems", t);
		mehndi.dragItems = new[] { "ConeTool", "FanTool", "ShowerTool" }.Select (n => Widget (n, dragRoot.transform)).ToArray ();
		// Fill runs after tableItems and dragItems are set so that it keeps them. It creates
		// progressBar and nextBtn, which the code below uses.
		Fill (mehndi, t);

		GameObject hands = Widget ("Hands", t);
		hands.tag = "Hand";
		GameObject pattern = Make ("Pattern", t);
		// The pattern has 120 pieces named 0 to 119, each tagged Mehndi.
		for (int i = 0; i < 120; i++) Widget (i.ToString (), pattern.transform).tag = "Mehndi";
		UITexture bar = Widget ("bar", mehndi.progressBar.transform).GetComponent<UITexture> ();
		bar.fillAmount = 0;
		GameObject star = Widget ("star", mehndi.progressBar.transform);
		star.transform.localPosition = new Vector3 (0, -180, 0);

		Cone cone = mehndi.dragItems [0].AddComponent<Cone> ();
		cone.tableCone = mehndi.tableItems [1].gameObject;
		cone.tableFan = mehndi.tableItems [2].gameObject;
		cone.screenCone = mehndi.dragItems [0];
		cone.conePosition = cone.transform;
		cone.mobilePaintLayer = Widget ("mobilePaintLayer", t).AddComponent<MobilePaint> ();
		cone.mobilePaintLayer.gameObject.SetActive (false);
		// The paint layer has one empty pattern slot, which Print reports only once it is set.
		cone.mobilePaintLayer.customPatterns = new Texture2D[1];
		// There are six designs, Mehndi/0 to Mehndi/5; a missing one loads as null.
		cone.mehndiDesign = Enumerable.Range (0, 6).Select (i => Resources.Load<Texture2D> ("Mehndi/" + i)).ToArray ();

		Fan fan = mehndi.dragItems [1].AddComponent<Fan> ();
		fan.fanBlades = Widget ("fanBlades", fan.transform);
		TweenRotation spin = fan.fanBlades.GetComponent<TweenRotation> ();
		spin.to = new Vector3 (0, 0, -360);
		spin.style = UITweener.Style.Loop;
		fan.progressBar = bar;
		fan.star = star;
		fan.tableFan = mehndi.tableItems [2].gameObject;
		fan.tableShower = mehndi.tableItems [3].gameObject;
		fan.screenFan = mehndi.dragItems [1];

		Shower shower = mehndi.dragItems [2].AddComponent<Shower> ();
		shower.progressBar = bar;
		shower.star = star;
		// The shower's two next-button fields both point at the panel's one next button.
		shower.nextBtn = shower.NextBtn = mehndi.nextBtn;
		shower.progress = mehndi.progressBar;
		shower.showerParticle = Widget ("showerParticle", shower.transform).AddComponent<EllipsoidParticleEmitter> ();
		// Each drag tool becomes a holder with a ToolController and starts hidden.
		foreach (GameObject dragged in mehndi.dragItems) {
			Tool (dragged);
			dragged.SetActive (false);
		}
	}
}
