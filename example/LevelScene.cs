// Host: the level scenes level_1..level_16, built in code as the editor's scene files would hold
// them. Every object the level scripts find by name is created with that name; every inspector
// field they use is filled (the remaining engine-typed fields get a child of the right kind, see
// Fill); values the comments ask for (array sizes, times) are set here.
// The player starts at the origin and runs along +z; the stop button is far away at z = 200.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class LevelScene
{
	/// <summary>
	/// Every object created through Make or MakeButton during the current Build. It is replaced at
	/// the start of each Build, so Fill's lookups and loop see only this scene's objects.
	/// </summary>
	static List<GameObject> made;

	public static void Build(int level)
	{
		// The order of Build matters: references between objects are set as they are created, and
		// Fill runs last so it only fills what was left unset. Fill loops over a copy of made,
		// because Fill's own Make calls add to made, and adding to a List while enumerating it
		// throws InvalidOperationException; objects added that way are not themselves filled.
		made = new List<GameObject>();

		// ---------------- level data, sounds ----------------
		GameObject levelDataGO = Make("LevelData", null);
		LevelDataScript levelData = levelDataGO.AddComponent<LevelDataScript>();
		// The 1-based level number, the same number used below to index Persistent.Missions and
		// Persistent.Goals with level - 1.
		levelData.level = level;

		// MedalReference (medal and challenge times) is built by Persistent.Build for every scene.

		GameObject soundsManager = Make("SoundsManager", null);
		// Gives SoundsManager fourteen child AudioSources in a fixed index order.
		BuildSounds(soundsManager);
		Make("gold_sounds", null).AddComponent<AudioSource>();
		Make("goldbig_sound", null).AddComponent<AudioSource>();
		Make("box_sound", null).AddComponent<AudioSource>();
		GameObject music = Make("music", null);
		AudioSource musicSource = music.AddComponent<AudioSource>();

		// ---------------- camera ----------------
		GameObject mainCamera = Make("Camera 3D", null, 0f, 9f, -11f);
		mainCamera.tag = "MainCamera";
		mainCamera.transform.rotation = Quaternion.Euler(30f, 0f, 0f);
		mainCamera.AddComponent<Camera>();
		mainCamera.AddComponent<CameraFollowScript>();
		mainCamera.AddComponent<CameraShake>();

		// ---------------- player ----------------
		GameObject voulpy = Make("Voulpy", null, 0f, 0f, 0f);
		// Tagged "Player", and named "Voulpy", which is the second object that Host's enter and
		// exit use when none is given.
		voulpy.tag = "Player";
		voulpy.AddComponent<CharacterController>();
		// The coins' magnet.
		Make("check_behind_obj", voulpy, 0f, 0.5f, -0.5f);
		GameObject shield = Make("shield", voulpy);
		// The shield starts hidden, and ShieldPlayerScript receives this same object further down.
		shield.SetActive(false);
		PlayerController player = voulpy.AddComponent<PlayerController>();
		voulpy.AddComponent<PlayerParticlesScript>().fireParticles = Make("fire_particles", voulpy).AddComponent<ParticleSystem>();
		voulpy.AddComponent<PlayerProjectileScript>();
		GliderScript glider = voulpy.AddComponent<GliderScript>();
		// Each bar of the glider, nitro and TNT bonuses is a child canvas at its own height (1.89,
		// -0.89, -0.29) holding one Slider. All three canvases start inactive.
		glider.canvasSlider = Make("canvas_glider", voulpy, 0f, 1.89f, 0f);
		glider.sliderGlider = Make("slider_glider", glider.canvasSlider).AddComponent<Slider>();
		glider.canvasSlider.SetActive(false);
		NitroScript nitro = voulpy.AddComponent<NitroScript>();
		nitro.canvasSlider = Make("canvas_nitro", voulpy, 0f, -0.89f, 0f);
		nitro.nitroSlider = Make("slider_nitro", nitro.canvasSlider).AddComponent<Slider>();
		nitro.canvasSlider.SetActive(false);
		nitro.nitroGO = Make("nitro_model", voulpy);
		GrounderScript grounder = voulpy.AddComponent<GrounderScript>();
		grounder.canvasSlider = Make("canvas_tnt", voulpy, 0f, -0.29f, 0f);
		grounder.grounderSlider = Make("slider_tnt", grounder.canvasSlider).AddComponent<Slider>();
		grounder.canvasSlider.SetActive(false);
		grounder.tntGO = Make("tnt_model", voulpy);
		// The TNT model starts hidden while the nitro model stays active. Both are children of the
		// player.
		grounder.tntGO.SetActive(false);
		ShieldPlayerScript shieldScript = voulpy.AddComponent<ShieldPlayerScript>();
		shieldScript.shieldGO = shield;

		// ---------------- interface ----------------
		GameObject canvas = Make("Canvas", null);
		Make("PanelManager", canvas).AddComponent<PanelManagerScript>();

		GameObject goldHud = Make("gold_value", canvas);
		goldHud.AddComponent<Text>();
		// The two HUD texts differ only in FollowValueScript.myType: gold or diamond.
		goldHud.AddComponent<FollowValueScript>().myType = FollowValueScript.type.gold;
		GameObject gemHud = Make("emerald_value", canvas);
		gemHud.AddComponent<Text>();
		gemHud.AddComponent<FollowValueScript>().myType = FollowValueScript.type.diamond;

		// Controls: the joystick (its base follows the thumb) and the jump touch pad.
		GameObject controller = Make("Canvas_controller", canvas);
		GameObject joystickArea = Make("JoystickArea", controller);
		FollowThumScript followThum = joystickArea.AddComponent<FollowThumScript>();
		GameObject joystickGO = Make("Joystick", joystickArea);
		ETCJoystick joystick = joystickGO.AddComponent<ETCJoystick>();
		followThum.joystick = joystick;
		// These casts need the objects' transforms to be RectTransforms. An ordinary Transform
		// would throw InvalidCastException here.
		followThum.rectBack = (RectTransform)joystickGO.transform;
		followThum.rectThumb = joystick.thumb = (RectTransform)Make("Thumb", joystickGO).transform;
		GameObject fakeJoystick = Make("FakeJoystick", joystickArea);
		followThum.fakeJoystick = (RectTransform)fakeJoystick.transform;
		// onMoveEnd gets two persistent listeners, this one and the player's On_JoystickMoveEnd.
		joystick.onMoveEnd.AddPersistentListener(followThum.ComeBackSmooth);
		GameObject jumpGO = Make("jump", controller);
		jumpGO.AddComponent<Image>();
		ETCTouchPad touchPad = jumpGO.AddComponent<ETCTouchPad>();
		// The controls' events are wired to the player in the inspector.
		joystick.onMove.AddPersistentListener(player.On_JoystickMove);
		joystick.onMoveEnd.AddPersistentListener(player.On_JoystickMoveEnd);
		touchPad.onTouchStart.AddPersistentListener(player.On_TouchStart);
		touchPad.onTouchUp.AddPersistentListener(player.On_TouchUp);
		JoystickSizeScript joystickSize = controller.AddComponent<JoystickSizeScript>();
		// JoystickSizeScript is given the same back and thumb rects as FollowThumScript, plus a
		// FakeThumb created here under FakeJoystick.
		joystickSize.joystick = followThum.rectBack;
		joystickSize.thumb = followThum.rectThumb;
		joystickSize.fjoystick = followThum.fakeJoystick;
		joystickSize.fthumb = (RectTransform)Make("FakeThumb", fakeJoystick).transform;

		// Missions: three stars, the pop-up when one is met.
		GameObject missions = Make("Missions", canvas);
		missions.AddComponent<AudioSource>();
		MissionsLevelScript missionsLevel = missions.AddComponent<MissionsLevelScript>();
		// The array sizes are set here: nine references, and three entries for each of the
		// per-star arrays.
		missionsLevel.reference = new int[9];
		missionsLevel.missionsValided = new int[3];
		missionsLevel.animatorStars = new Animator[3];
		missionsLevel.explodeStarsParticles = new ParticleSystem[3];
		missionsLevel.starsSprite = new Image[3];
		for (int i = 0; i < 3; i++)
		{
			GameObject star = Make("star_" + i, missions);
			// For each i, the Image, Animator and ParticleSystem in the star arrays all sit on the
			// one object star_i.
			missionsLevel.starsSprite[i] = star.AddComponent<Image>();
			missionsLevel.animatorStars[i] = star.AddComponent<Animator>();
			missionsLevel.explodeStarsParticles[i] = star.AddComponent<ParticleSystem>();
		}
		GameObject missionsCompleted = Make("Missions_completed", canvas);
		missionsCompleted.AddComponent<Animator>();
		Label(missionsCompleted, 30);

		GameObject secretText = Make("secret_text", canvas);
		secretText.AddComponent<Text>();
		secretText.AddComponent<Animator>();
		// The secret text starts inactive. Both SecretAreaTriggerScript objects below share it.
		secretText.SetActive(false);

		// Boosts: three buttons with their parts, the arrow hint, the sleep pop-up.
		GameObject boostGO = Make("Boost", canvas);
		BoostScript boost = boostGO.AddComponent<BoostScript>();
		GameObject boostButtons = Make("boost_buttons", boostGO);
		foreach (string b in new string[] { "Button_shield", "Button_sleep", "Button_speed" })
		{
			// The three buttons get children with the same names (icon, value, freeGO and so on),
			// so these children can be told apart only by their parent.
			GameObject button = Make(b, boostButtons);
			button.AddComponent<Image>();
			button.AddComponent<Button>();
			button.AddComponent<Animator>();
			Make("background_gold", button).AddComponent<Image>();
			Make("plus", button).AddComponent<Image>();
			Make("icon", button).AddComponent<Image>();
			Label(Make("freeGO", button), 118);
			Make("value", button).AddComponent<Text>();
		}
		boost.shieldScript = shieldScript;
		boost.particleActivateBoost = Make("particles_boost", boostGO).AddComponent<ParticleSystem>();
		// A material with no shader, named "grey" so that show prints "material=grey" wherever
		// BoostScript applies it.
		boost.greyMaterial = new Material((Shader)null);
		boost.greyMaterial.name = "grey";
		Make("arrow_boost", boostButtons).AddComponent<Animator>();
		Make("icon_interrogation", boostButtons).AddComponent<Image>();
		GameObject removed = Make("MonsterRemovedText", canvas);
		removed.AddComponent<Text>();
		removed.AddComponent<Animator>();

		// Gem shop.
		GameObject panelGemsGO = Make("PanelGems", canvas);
		PanelGemsScript panelGems = panelGemsGO.AddComponent<PanelGemsScript>();
		panelGems.mainGO = Make("gems_main", panelGemsGO);
		panelGems.mainGO.AddComponent<Animator>();
		Button gemsClose = MakeButton("gems_close", panelGems.mainGO);
		gemsClose.onClick.AddListener(panelGems.Hide);
		// The gem panel's main object starts hidden once its close button exists under it.
		panelGems.mainGO.SetActive(false);

		// Boost shop: three gem bundles for the boost asked for.
		GameObject panelBoostGO = Make("Panel_boost", canvas);
		PanelBoostScript panelBoost = panelBoostGO.AddComponent<PanelBoostScript>();
		panelBoost.mainGO = Make("boost_shop", panelBoostGO);
		panelBoost.mainGO.AddComponent<Animator>();
		panelBoost.title = Make("boost_shop_title", panelBoost.mainGO).AddComponent<Text>();
		panelBoost.description = Make("boost_shop_description", panelBoost.mainGO).AddComponent<Text>();
		panelBoost.icon = new Image[3];
		panelBoost.priceText = new Text[3];
		string[] bundles = { "small", "medium", "biggie" };
		for (int i = 0; i < 3; i++)
		{
			GameObject bundle = Make("buy_" + bundles[i], panelBoost.mainGO);
			bundle.AddComponent<Button>();
			panelBoost.icon[i] = Make("buy_" + bundles[i] + "_icon", bundle).AddComponent<Image>();
			panelBoost.priceText[i] = Make("buy_" + bundles[i] + "_price", bundle).AddComponent<Text>();
		}
		// Price texts in bundle order: small 7, medium 18, biggie 32.
		panelBoost.priceText[0].text = "7";
		panelBoost.priceText[1].text = "18";
		panelBoost.priceText[2].text = "32";
		// Transform.Find looks up a direct child by name, so these names must match the "buy_" +
		// bundles[i] objects made above. A renamed bundle makes Find return null and the next call
		// throw.
		panelBoost.mainGO.transform.Find("buy_small").GetComponent<Button>().onClick.AddListener(panelBoost.BuySmall);
		panelBoost.mainGO.transform.Find("buy_medium").GetComponent<Button>().onClick.AddListener(panelBoost.BuyMedium);
		panelBoost.mainGO.transform.Find("buy_biggie").GetComponent<Button>().onClick.AddListener(panelBoost.BuyBiggie);
		MakeButton("boost_shop_close", panelBoost.mainGO).onClick.AddListener(panelBoost.Hide);
		panelBoost.colorRed = new Color(1f, 0.2f, 0.2f, 1f);
		panelBoost.panelGems = panelGems;
		panelBoost.unlockGO = Make("boost_shop_unlock", panelBoost.mainGO);
		panelBoost.loadGO = Make("boost_shop_load", panelBoost.mainGO);
		// The load object and then the whole shop start hidden, with their children already built.
		panelBoost.loadGO.SetActive(false);
		panelBoost.mainGO.SetActive(false);

		// First-time help panels of the three bonuses (0 seagull, 1 TNT, 2 nitro).
		GameObject bonusManagerGO = Make("PanelBonusManager", canvas);
		PanelBonusManagerScript bonusManager = bonusManagerGO.AddComponent<PanelBonusManagerScript>();
		bonusManager.panels = new GameObject[3];
		bonusManager.animator = new Animator[3];
		// Panel order is the index order the comment above gives: 0 PanelPlaneur, 1 PanelTnt, 2
		// PanelNitro. Each one gets label reference 25 + i, so 25, 26 and 27.
		string[] bonusPanels = { "PanelPlaneur", "PanelTnt", "PanelNitro" };
		for (int i = 0; i < 3; i++)
		{
			bonusManager.panels[i] = Make(bonusPanels[i], bonusManagerGO);
			bonusManager.animator[i] = bonusManager.panels[i].AddComponent<Animator>();
			Label(bonusManager.panels[i], 25 + i);
			Button ok = MakeButton(bonusPanels[i] + "_ok", bonusManager.panels[i]);
			Label(ok.gameObject, 37);
			ok.onClick.AddListener(bonusManager.RemoveGameobject);
			// Each panel is made inactive only after its OK button has been added under it.
			bonusManager.panels[i].SetActive(false);
		}

		// Challenge panel (the three target times), shown only in a challenge run.
		GameObject challengeGO = Make("PanelChallengeGame", canvas);
		PanelChallengeGameScript challengePanel = challengeGO.AddComponent<PanelChallengeGameScript>();
		challengePanel.mainGO = Make("challenge_main", challengeGO);
		challengePanel.mainGO.AddComponent<Animator>();
		challengePanel.values = new Text[3];
		for (int i = 0; i < 3; i++)
			challengePanel.values[i] = Make("challenge_time_" + i, challengePanel.mainGO).AddComponent<Text>();
		MakeButton("challenge_close", challengePanel.mainGO).onClick.AddListener(challengePanel.Close);
		challengePanel.mainGO.SetActive(false);

		// Level start banner.
		GameObject panelStartGO = Make("PanelStart", canvas);
		PanelStartScript panelStart = panelStartGO.AddComponent<PanelStartScript>();
		// The panel's own Animator is what goPanel drives.
		panelStart.goPanel = panelStartGO.AddComponent<Animator>();
		Label(panelStartGO, 108);
		Button startGo = MakeButton("start_go", panelStartGO);
		Label(startGo.gameObject, 98);
		startGo.onClick.AddListener(panelStart.ClosePanel);

		GameObject panelPause = Make("PanelPause", canvas);
		PanelPauseScript pause = panelPause.AddComponent<PanelPauseScript>();
		Label(panelPause, 77);
		// Pause starts hidden. Its script is passed on to the end panel's chest as panelPause.
		panelPause.SetActive(false);

		// End panel (inactive): chest, reward card, three recap slots, menu and replay.
		GameObject panelEnd = BuildPanelEnd(canvas, pause);
		// LevelDataScript holds the inactive end panel.
		levelData.panelEnd = panelEnd;

		// ---------------- the run ----------------
		GameObject prefabs = Make("Prefabs", null);
		// Prefabs is inactive, so the floating texts and explosion particles under it stay hidden.
		// Scripts reach them only through their fields.
		prefabs.SetActive(false);
		GameObject goldCanvas = Make("gold_canvas", prefabs);
		// Texts: gold "+1", five gold "+5", emerald "+1".
		goldCanvas.AddComponent<Text>().text = "+1";
		GameObject goldCanvasFive = Make("gold_canvas_five", prefabs);
		goldCanvasFive.AddComponent<Text>().text = "+5";
		GameObject emeraldCanvas = Make("emerald_canvas", prefabs);
		emeraldCanvas.AddComponent<Text>().text = "+1";
		ParticleSystem explodePrefab = Make("explode_particles", prefabs).AddComponent<ParticleSystem>();

		GameObject startLine = Make("StartLine", null, 0f, 0f, 3f);
		startLine.AddComponent<AudioSource>();
		StartScript start = startLine.AddComponent<StartScript>();
		start.gunAnim = Make("start_gun", startLine).AddComponent<Animator>();
		start.playParticles = Make("start_particles", startLine).AddComponent<ParticleSystem>();

		// Pickups.
		MakeGold("Coin", 0f, 8f, 1, false, false, 0, goldCanvas);
		MakeGold("BigCoin", 1.5f, 9f, 5, false, false, 0, goldCanvas);
		MakeGold("Emerald", -1.5f, 10f, 1, true, false, 0, emeraldCanvas);

		GameObject barrel = Make("Barrel", null, 0f, 0f, 14f);
		barrel.AddComponent<BoxCollider>();
		ExplodeBarrilScript barril = barrel.AddComponent<ExplodeBarrilScript>();
		// The barrel gets the shared explosion particles and both gold text objects, plus its own
		// Animator.
		barril.explodeParticles = explodePrefab;
		barril.goldCanvas = goldCanvas;
		barril.goldCanvasFive = goldCanvasFive;
		barril.anim = barrel.AddComponent<Animator>();

		// Enemy: a crab that walks while on screen; the sleep boost puts it to sleep.
		GameObject crabe = Make("Crabe", null, -1f, 0f, 16f);
		crabe.layer = 15;
		crabe.AddComponent<BoxCollider>();
		crabe.AddComponent<Animator>();
		crabe.AddComponent<SleepScript>();
		CrabeScript crabeScript = crabe.AddComponent<CrabeScript>();
		// BecomeVisibleScript is linked to this crab's own CrabeScript.
		crabe.AddComponent<BecomeVisibleScript>().crabeScript = crabeScript;

		// Bonuses.
		MakeBonus("BonusPlaneur", 0f, 20f, ActivateBonusScript.bonus.glider);
		MakeBonus("BonusGrounder", 2f, 20f, ActivateBonusScript.bonus.grounder);
		MakeBonus("BonusNitro", -2f, 20f, ActivateBonusScript.bonus.nitro);
		// Glider circles of the plane mission, as many as its goal.
		int plane = Array.IndexOf(Persistent.Missions[level - 1], MissionsDataScript.missions.plane);
		for (int i = 1; plane >= 0 && i <= Persistent.Goals[level - 1][plane]; i++)
			MakeChildTrigger(i == 1 ? "Circle" : "Circle_" + i, 0f, 21f + i, missions, "IncreaseCircle");

		// Nitro gold rain: its trigger starts the rain (an event needing one action); the gold
		// shows piece by piece, for timeToGetAll seconds.
		GameObject nitroRewardGO = Make("NitroReward", null, 0f, 0.5f, 26f);
		NitroRewardScript nitroReward = nitroRewardGO.AddComponent<NitroRewardScript>();
		nitroReward.allNitroGold = new GameObject[6];
		for (int i = 0; i < 6; i++)
		{
			GameObject item = MakeGold("NitroGold_" + i, 0f, 26f + i, 1, false, true, 0, goldCanvas);
			// MakeGold makes root objects, so each rain piece is moved under NitroReward after it
			// is built, and then hidden.
			item.transform.parent = nitroRewardGO.transform;
			item.SetActive(false);
			nitroReward.allNitroGold[i] = item;
		}
		// Both the reward root and its six pieces start inactive. The event's rewards field holds
		// the root.
		nitroRewardGO.SetActive(false);
		GameObject nitroEventGO = Make("NitroRainEvent", null, 0f, 0f, 24f);
		EventLevelScript nitroEvent = nitroEventGO.AddComponent<EventLevelScript>();
		// One trigger action with no delay starts the rain.
		nitroEvent.actionRequired = 1;
		nitroEvent.delai = 0;
		nitroEvent.rewards = nitroRewardGO;
		// The clip is set here, so clipPortal is not left unset.
		nitroEvent.clipPortal = new AudioClip();
		MakeChildTrigger("NitroRainTrigger", 0f, 24f, nitroEventGO, "ActionEvent");

		// Traps.
		GameObject hammerGO = Make("Hammer", null, 0f, 0f, 30f);
		HammerScript hammer = hammerGO.AddComponent<HammerScript>();
		hammer.myAnimator = hammerGO.AddComponent<Animator>();
		hammer.trail = hammerGO.AddComponent<TrailRenderer>();

		GameObject hammerTwoGO = Make("HammerTwo", null, 3f, 0f, 32f);
		SleepScript hammerTwoSleep = hammerTwoGO.AddComponent<SleepScript>();
		HammerTwoScript hammerTwo = hammerTwoGO.AddComponent<HammerTwoScript>();
		hammerTwo.myAnimator = hammerTwoGO.AddComponent<Animator>();
		hammerTwo.trail = hammerTwoGO.AddComponent<TrailRenderer>();
		hammerTwo.mySleep = hammerTwoSleep;
		// HammerTwo's kill box is a child of its own. Its sleep script is the one on the hammer's
		// own object.
		hammerTwo.boxKill = Make("HammerTwo_kill", hammerTwoGO).AddComponent<TriggerKillScript>();

		GameObject spikeGO = Make("TrapSpike", null, 0f, 0f, 34f);
		spikeGO.AddComponent<Animator>();
		TrapSpikeScript spike = spikeGO.AddComponent<TrapSpikeScript>();
		// The spikes kill while their collider is on (the attack window).
		GameObject spikes = Make("TrapSpike_spikes", spikeGO);
		spike.boxCollider = spikes.AddComponent<BoxCollider>();
		spikes.AddComponent<TriggerKillScript>();
		spike.emptyGO = Make("TrapSpike_root", spikeGO);

		GameObject totemFallGO = Make("TotemFall", null, 0f, 0f, 36f);
		// The sphere of radius 4 is on the totem's root. The killing box is on a child of the
		// body, 1.5 ahead, and starts disabled.
		totemFallGO.AddComponent<SphereCollider>().radius = 4f;
		TotemFallScript totemFall = totemFallGO.AddComponent<TotemFallScript>();
		GameObject totemBody = Make("TotemFall_body", totemFallGO);
		totemFall.TotemTransform = totemBody.transform;
		totemFall.myAnimator = totemBody.AddComponent<Animator>();
		GameObject totemHit = Make("TotemFall_hit", totemBody, 0f, 0f, 1.5f);
		totemFall.myCollider = totemHit.AddComponent<BoxCollider>();
		totemFall.myCollider.enabled = false;
		totemHit.AddComponent<TriggerKillScript>();

		GameObject boomerangTotem = Make("TotemBoomerang", null, 0f, 0f, 38f);
		// The boomerang totem's sphere has radius 6. The killing part is the Boomerang child, 1 up
		// and 1 ahead.
		boomerangTotem.AddComponent<SphereCollider>().radius = 6f;
		boomerangTotem.AddComponent<Animator>();
		TotemBoomerangScript totemBoomerang = boomerangTotem.AddComponent<TotemBoomerangScript>();
		GameObject boomerang = Make("Boomerang", boomerangTotem, 0f, 1f, 1f);
		totemBoomerang.boomerangAnim = boomerang.AddComponent<Animator>();
		boomerang.AddComponent<TriggerKillScript>();

		GameObject killZone = Make("KillZone", null, 0f, 0f, 40f);
		killZone.AddComponent<TriggerKillScript>();
		GameObject groundKill = Make("GroundKill", null, 0f, -3f, 42f);
		groundKill.AddComponent<GroundKillScript>();
		GameObject fire = Make("Fire", null, 0f, 0f, 44f);
		fire.AddComponent<DetectFireScript>();
		fire.AddComponent<TriggerKillScript>();

		// Secret areas (two, values 0 and 1).
		foreach (int v in new int[] { 0, 1 })
		{
			// SecretArea_1 has value 0 at (8, 0, 46), and SecretArea_2 has value 1 at (-8, 0, 60).
			GameObject secret = Make("SecretArea_" + (v + 1), null, v == 0 ? 8f : -8f, 0f, 46f + 14f * v);
			SecretAreaTriggerScript s = secret.AddComponent<SecretAreaTriggerScript>();
			s.secretGO = secretText;
			s.value = v;
		}

		// Teleport into the dark part, and the way back to the normal light.
		GameObject lights = Make("Lights", null);
		GameObject normalLight = Make("light_normal", lights);
		GameObject darkLight = Make("light_dark", lights);
		// Normal light on, dark light and dark particles off. The teleport holds both lights as
		// currLight and newLight.
		darkLight.SetActive(false);
		GameObject darkParticles = Make("dark_particles", lights);
		darkParticles.SetActive(false);
		GameObject teleportGO = Make("Teleport", null, 0f, 0f, 50f);
		TeleportDarknessScript teleport = teleportGO.AddComponent<TeleportDarknessScript>();
		teleport.destination = Make("TeleportDestination", null, 0f, 0f, 70f).transform;
		// The camera target is 9 above and 11 behind the destination at z 70, the same offset as
		// the main camera from the player at the start.
		teleport.destination_camera = Make("TeleportCamera", null, 0f, 9f, 59f).transform;
		teleport.currLight = normalLight;
		teleport.newLight = darkLight;
		teleport.particles = darkParticles;
		teleport.active = true;
		teleport.particlesTeleport = Make("teleport_particles", teleportGO).AddComponent<ParticleSystem>();
		// LightBack sits at z 72, two past the destination, and calls GetBackLight on the Teleport
		// object.
		MakeChildTrigger("LightBack", 0f, 72f, teleportGO, "GetBackLight");

		// Stop platform: four stages, rewound on each new life.
		GameObject stopPlatformGO = Make("StopPlatform", null, 0f, 0f, 76f);
		StopPlatformScript stopPlatform = stopPlatformGO.AddComponent<StopPlatformScript>();
		stopPlatform.platformAnim = Make("StopPlatform_model", stopPlatformGO).AddComponent<Animator>();
		// The platform's animator starts disabled. nameFirstAnim is the state name as written.
		stopPlatform.platformAnim.enabled = false;
		stopPlatform.levelData = levelData;
		stopPlatform.nameFirstAnim = "startBase7";
		// The push trigger calls PotelPush on the platform root.
		MakeChildTrigger("StopPlatform_push", 2f, 76f, stopPlatformGO, "PotelPush");

		// Event: three switches open the portal.
		GameObject eventGO = Make("EventLevel", null, 0f, 0f, 80f);
		EventLevelScript eventLevel = eventGO.AddComponent<EventLevelScript>();
		// The portal opens after three actions, one from each switch. Switches stand at x -2, 0
		// and 2 (-4 + 2i for i = 1..3) at z 82.
		eventLevel.actionRequired = 3;
		eventLevel.delai = 1;
		eventLevel.clipPortal = new AudioClip();
		eventLevel.myAnim = Make("EventPortal", eventGO).AddComponent<Animator>();
		eventLevel.playAnim = "OpenPortal";
		eventLevel.rewards = Make("EventReward", eventGO);
		// EventReward starts hidden under EventLevel.
		eventLevel.rewards.SetActive(false);
		for (int i = 1; i <= 3; i++)
			MakeChildTrigger("EventSwitch_" + i, -4f + 2f * i, 82f, eventGO, "ActionEvent");

		GameObject bossDoor = Make("BossDoor", null, 0f, 0f, 86f);
		bossDoor.AddComponent<Animator>();
		bossDoor.AddComponent<BossDoorScript>();

		GameObject shakeDecor = Make("ShakeDecor", null, 4f, 0f, 88f);
		shakeDecor.AddComponent<Animator>();
		shakeDecor.AddComponent<ShakeDecorScript>();
		GameObject shakeStrong = Make("ShakeDecorStrong", null, -4f, 0f, 88f);
		shakeStrong.AddComponent<Animator>();
		// The second decor differs from the first only by strong = true.
		shakeStrong.AddComponent<ShakeDecorScript>().strong = true;

		GameObject water = Make("Water", null, 0f, -0.5f, 92f);
		water.AddComponent<MeshRenderer>();
		water.AddComponent<WaterScript>();

		GameObject lateActivateGO = Make("LateActivate", null, 0f, 0f, 95f);
		LateActivateScript lateActivate = lateActivateGO.AddComponent<LateActivateScript>();
		lateActivate.go = Make("LateActivated", lateActivateGO);
		// The object that LateActivateScript will turn on starts inactive, and time is 2 seconds.
		lateActivate.go.SetActive(false);
		lateActivate.time = 2f;

		GameObject lateAnimGO = Make("LateAnimator", null, 2f, 0f, 96f);
		// Both late and delayed animators start disabled. The delayed one also has a SleepScript
		// on the same object, which is passed to DelayAnimatorScript.
		lateAnimGO.AddComponent<Animator>().enabled = false;
		lateAnimGO.AddComponent<LateAnimatorScript>().offTime = 1.5f;

		GameObject delayAnimGO = Make("DelayAnimator", null, -2f, 0f, 97f);
		delayAnimGO.AddComponent<Animator>().enabled = false;
		SleepScript delaySleep = delayAnimGO.AddComponent<SleepScript>();
		DelayAnimatorScript delayAnim = delayAnimGO.AddComponent<DelayAnimatorScript>();
		delayAnim.time = 1f;
		delayAnim.sleepScript = delaySleep;

		GameObject bladeBoat = Make("BladeBoat", null, 3f, 0f, 100f);
		bladeBoat.AddComponent<Animator>();
		// BladeBoat turns left. TrapBoat has speed 1.5.
		bladeBoat.AddComponent<BladeBoatScript>().dirRotate = BladeBoatScript.direction.left;
		GameObject trapBoat = Make("TrapBoat", null, -3f, 0f, 102f);
		trapBoat.AddComponent<Animator>();
		trapBoat.AddComponent<TrapBoatScript>().speed = 1.5f;

		GameObject extractGO = Make("ExtractMesh", null, 0f, 0f, 106f);
		ExtractMeshScript extract = extractGO.AddComponent<ExtractMeshScript>();
		// ExtractTarget is a root object at the same spot, not a child of ExtractMesh. The trigger
		// sits one unit before it and calls ExtractMesh.
		extract.target = Make("ExtractTarget", null, 0f, 0f, 106f);
		Make("extract_mesh_1", extractGO).AddComponent<MeshRenderer>();
		Make("extract_mesh_2", extractGO).AddComponent<MeshRenderer>();
		MakeChildTrigger("ExtractTrigger", 0f, 105f, extractGO, "ExtractMesh");

		GameObject projectile = Make("Projectile", null, 0f, 0.5f, 110f);
		projectile.AddComponent<ProjectilScript>();

		GameObject billboard = Make("Billboard", null, 2f, 2f, 112f);
		billboard.AddComponent<MeshFilter>();
		// The billboard faces the main camera's own Camera component.
		billboard.AddComponent<CameraFacingBillboard>().m_Camera = mainCamera.GetComponent<Camera>();

		// This trigger targets the main camera object and calls ClearFollowPlatform there.
		MakeChildTrigger("CameraClear", 0f, 114f, mainCamera, "ClearFollowPlatform");

		GameObject stopGO = Make("ButtonStop", null, 0f, 0f, 200f);
		ButtonStopScript stop = stopGO.AddComponent<ButtonStopScript>();
		stop.myAnimator = stopGO.AddComponent<Animator>();
		stop.buttonMesh = Make("ButtonStop_mesh", stopGO).AddComponent<MeshRenderer>();
		stop.redMaterial = new Material((Shader)null);
		// A material with no shader named "red", so show prints it once the button uses it. The
		// smoke starts hidden.
		stop.redMaterial.name = "red";
		stop.goSmoke = Make("ButtonStop_smoke", stopGO);
		stop.goSmoke.SetActive(false);

		// What the sleep boost can put to sleep.
		boost.Enemy = new GameObject[] { crabe, hammerTwoGO, spikeGO, totemFallGO, boomerangTotem, killZone, delayAnimGO };

		// ---------------- tutorials ----------------
		if (level == 1)
			BuildTutorial(canvas, boostButtons, joystick, touchPad, musicSource);
		// Only level 2 gets the boost tutorial panel, and only level 1 gets the full tutorial.
		if (level == 2)
		{
			GameObject tutoBoostGO = Make("PanelTutoBoost", canvas);
			PanelTutoBoostScript tutoBoost = tutoBoostGO.AddComponent<PanelTutoBoostScript>();
			tutoBoost.mainGO = Make("tuto_boost_main", tutoBoostGO);
			tutoBoost.mainGO.AddComponent<Animator>();
			Label(tutoBoost.mainGO, 52);
			MakeButton("tuto_boost_close", tutoBoost.mainGO).onClick.AddListener(tutoBoost.Close);
			tutoBoost.mainGO.SetActive(false);
		}

		// Remaining inspector fields get an object of their kind.
		foreach (GameObject go in made.ToArray())
			foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
				Fill(mb);
	}

	// ------------------------------------------------------------------------------------------

	static GameObject BuildPanelEnd(GameObject canvas, PanelPauseScript pause)
	{
		// Builds the end panel, wires all its parts into the RewardChestScript on the same object,
		// and returns it inactive.
		GameObject panelEnd = Make("PanelEnd", canvas);
		Animator anim = panelEnd.AddComponent<Animator>();
		RewardChestScript chest = panelEnd.AddComponent<RewardChestScript>();
		panelEnd.AddComponent<PanelEndScript>();
		// The chest drives the panel's own Animator.
		chest.animPanelEnd = anim;

		GameObject chestGO = Make("Chest", panelEnd);
		chest.chestImg = chestGO.AddComponent<Image>();
		// Tapping the chest image calls PopUpRewards.
		chestGO.AddComponent<Button>().onClick.AddListener(chest.PopUpRewards);
		chest.nbrRewardText = Make("reward_count", panelEnd).AddComponent<Text>();
		chest.recatText = Make("recap_title", panelEnd).AddComponent<Text>();
		chest.loadingPanel = Make("loading", panelEnd);
		// The loading object starts hidden.
		chest.loadingPanel.SetActive(false);
		chest.panelPause = pause;

		// The reward card shown for each card taken from the chest.
		GameObject cardGO = Make("RewardCard", panelEnd);
		cardGO.AddComponent<Animator>();
		OneRewardScript card = cardGO.AddComponent<OneRewardScript>();
		card.resourceCard = Make("card_resource", cardGO);
		card.iconCard = Make("card_icon", card.resourceCard).AddComponent<Image>();
		card.bonusBoostCard = Make("card_bonus_boost", cardGO);
		card.cardBB = Make("card_bb", card.bonusBoostCard).AddComponent<Image>();
		card.nameItem = Make("card_name", cardGO).AddComponent<Text>();
		card.kindText = Make("card_kind", cardGO).AddComponent<Text>();
		card.levelText = Make("card_level", cardGO).AddComponent<Text>();
		card.numericText = Make("card_quantity", cardGO).AddComponent<Text>();
		card.resourcesGO = Make("card_resources", cardGO);
		card.resourcesAnim = card.resourcesGO.AddComponent<Animator>();
		card.resourcesText = Make("card_resources_value", card.resourcesGO).AddComponent<Text>();
		card.iconResources = Make("card_resources_icon", card.resourcesGO).AddComponent<Image>();
		card.sliderGO = Make("card_slider", cardGO);
		card.slider = card.sliderGO.AddComponent<Slider>();
		card.sliderText = Make("card_slider_text", card.sliderGO).AddComponent<Text>();
		card.progressAnim = Make("card_progress", card.sliderGO).AddComponent<Animator>();
		// The progress Image and its Animator are on the same object, card_progress.
		card.progressImg = card.progressAnim.gameObject.AddComponent<Image>();
		card.arrowProgress = Make("card_arrow", card.sliderGO).AddComponent<Image>();
		card.upgradeAvailable = Make("card_upgrade", cardGO);
		Label(card.upgradeAvailable, 50);
		// Colours: 0 unused, 1 kind, 2 resource label, 3 boost, 4 upgrade ready, 5 progress,
		// 6 level, 7 maxed.
		card.color = new Color[]
		{
			Color.white, new Color(1f, 0.8f, 0.2f, 1f), new Color(0.6f, 0.6f, 0.6f, 1f),
			new Color(0.4f, 0.7f, 1f, 1f), new Color(0.3f, 0.9f, 0.3f, 1f), new Color(1f, 0.6f, 0.1f, 1f),
			Color.white, new Color(0.9f, 0.2f, 0.9f, 1f)
		};
		// Three star objects on the card, all starting hidden.
		card.allStars = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			card.allStars[i] = Make("card_stars_" + i, cardGO);
			card.allStars[i].SetActive(false);
		}
		// These parts of the card are hidden only after their children have been built under them.
		card.upgradeAvailable.SetActive(false);
		card.resourceCard.SetActive(false);
		card.bonusBoostCard.SetActive(false);
		card.resourcesGO.SetActive(false);
		card.sliderGO.SetActive(false);
		chest.rewardScript = card;

		// Three recap slots.
		chest.recapReward = new RecapRewardScript[3];
		for (int i = 0; i < 3; i++)
		{
			// Slots sit at x -250, 0 and 250, all at y -149 and z 32.
			GameObject slot = Make("Recap_" + i, panelEnd, -250f + 250f * i, -149f, 32f);
			slot.AddComponent<Animator>();
			RecapRewardScript recap = slot.AddComponent<RecapRewardScript>();
			recap.BBGo = Make("Recap_" + i + "_boost", slot);
			recap.BBimage = recap.BBGo.AddComponent<Image>();
			recap.resourceGo = Make("Recap_" + i + "_resource", slot);
			recap.iconResource = recap.resourceGo.AddComponent<Image>();
			recap.skins = Make("Recap_" + i + "_skin", slot);
			recap.iconSkins = recap.skins.AddComponent<Image>();
			recap.TextQuantity = Make("Recap_" + i + "_quantity", slot).AddComponent<Text>();
			recap.starsSkins = new GameObject[3];
			for (int s = 0; s < 3; s++)
			{
				// Each slot's three skin stars are children of its skin object and start hidden.
				recap.starsSkins[s] = Make("Recap_" + i + "_stars_" + s, recap.skins);
				recap.starsSkins[s].SetActive(false);
			}
			// A slot starts with its boost, resource and skin parts all hidden.
			recap.BBGo.SetActive(false);
			recap.resourceGo.SetActive(false);
			recap.skins.SetActive(false);
			chest.recapReward[i] = recap;
		}

		GameObject menuButton = Make("ButtonMenu", panelEnd);
		Label(menuButton, 55);
		// Menu calls chest.MenuButton and replay calls chest.RepeatLevel. Only the menu button is
		// also stored on the chest.
		menuButton.AddComponent<Button>().onClick.AddListener(chest.MenuButton);
		chest.buttonMenu = menuButton;
		GameObject replayButton = Make("ButtonReplay", panelEnd);
		Label(replayButton, 56);
		replayButton.AddComponent<Button>().onClick.AddListener(chest.RepeatLevel);

		// Deactivated last, so every part above was created while the panel was still active.
		panelEnd.SetActive(false);
		return panelEnd;
	}

	/// <summary>
	/// Builds level 1's tutorial: the advice objects along the run, the tutorial areas, the steps
	/// panel and the comic. It is wired to the controls and music passed in from Build.
	/// </summary>
	static void BuildTutorial(GameObject canvas, GameObject boostButtons, ETCJoystick joystick, ETCTouchPad touchPad, AudioSource music)
	{
		// Advice bubbles along the run.
		List<GameObject> bernards = new List<GameObject>();
		BernardScript.advice[] advices = { BernardScript.advice.hello, BernardScript.advice.monster, BernardScript.advice.twice, BernardScript.advice.tutoplane, BernardScript.advice.done };
		// Positions pair with advices by index: hello 5, monster 13, twice 28, tutoplane 19, done
		// 150.
		float[] zs = { 5f, 13f, 28f, 19f, 150f };
		for (int i = 0; i < advices.Length; i++)
		{
			GameObject bernard = Make("Bernard_" + advices[i], null, -3f, 0f, zs[i]);
			// Each advice object holds its own Animator, the bubble child's Animator and a
			// BernardScript that writes into the bubble's Text.
			BenardVisibleScript visible = bernard.AddComponent<BenardVisibleScript>();
			visible.myAnimator = bernard.AddComponent<Animator>();
			GameObject bubble = Make("Bernard_" + advices[i] + "_bubble", bernard, 0f, 2f, 0f);
			visible.imageAnim = bubble.AddComponent<Animator>();
			BernardScript b = bernard.AddComponent<BernardScript>();
			b.myAdvice = advices[i];
			b.valueText = bubble.AddComponent<Text>();
			bernards.Add(bernard);
		}

		// Tutorial areas.
		GameObject tutoArea = Make("TutoArea", null, 0f, 0f, 12f);
		// The root area at z 12 is barril. Its children sit at local z 3, 8 and 13 for krab,
		// double_jump and seagull.
		tutoArea.AddComponent<TutorialAreaScript>().currPos = TutorialAreaScript.posTuto.barril;
		TutorialAreaScript.posTuto[] areas = { TutorialAreaScript.posTuto.krab, TutorialAreaScript.posTuto.double_jump, TutorialAreaScript.posTuto.seagull };
		for (int i = 0; i < areas.Length; i++)
			Make("TutoArea_" + areas[i], tutoArea, 0f, 0f, 3f + 5f * i).AddComponent<TutorialAreaScript>().currPos = areas[i];

		// The steps panel and the comic.
		GameObject tutoGO = Make("PanelTuto", canvas);
		PanelTutoScript tuto = tutoGO.AddComponent<PanelTutoScript>();
		tuto.mainGO = Make("tuto_main", tutoGO);
		tuto.mainGO.AddComponent<Animator>();
		tuto.valueText = Make("tuto_text", tuto.mainGO).AddComponent<Text>();
		// Two step objects, index 0 for the joystick and 1 for jump. Both start hidden.
		tuto.value = new GameObject[2];
		tuto.value[0] = Make("tuto_joystick", tuto.mainGO);
		// ActiveJoystickScript is given the joystick's own object.
		tuto.value[0].AddComponent<ActiveJoystickScript>().joystickGO = joystick.gameObject;
		tuto.value[0].SetActive(false);
		tuto.value[1] = Make("tuto_jump", tuto.mainGO);
		Label(tuto.value[1], 24);
		tuto.value[1].SetActive(false);
		tuto.joystick = joystick;
		tuto.jump = touchPad;
		tuto.musicGame = music;
		tuto.boostButton = boostButtons;
		// The advice objects go in the order they were created, which is the advices order and not
		// the order along z.
		tuto.bernards = bernards.ToArray();

		GameObject bdGO = Make("BD", canvas);
		BDScript bd = bdGO.AddComponent<BDScript>();
		bdGO.AddComponent<Button>().onClick.AddListener(bd.ShowButtonSkip);
		// Nine plans with only the first active. betweenT gives eight delays, one fewer than the
		// plans, the last of them 3 seconds.
		bd.plans = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			bd.plans[i] = Make("BD_plan_" + i, bdGO);
			bd.plans[i].AddComponent<Image>();
			if (i > 0) bd.plans[i].SetActive(false);
		}
		bd.betweenT = new float[] { 2.5f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f, 2.5f, 3f };
		bd.skipButton = Make("BD_skip", bdGO);
		bd.skipButton.AddComponent<Button>().onClick.AddListener(bd.Skip);
		// The skip button and the whole comic start hidden. The steps panel reaches the comic
		// through tuto.BD.
		bd.skipButton.SetActive(false);
		bd.music = music;
		bd.panelTuto = tuto;
		bdGO.SetActive(false);
		tuto.BD = bdGO;
	}

	// The end panel's sounds, by index (PLayButton): 6 chest opens, 7 card, 8 rare card, 9 tap,
	// 10 emerald, 13 gold; the others are spare interface sounds.
	static void BuildSounds(GameObject go)
	{
		SoundsScript sounds = go.AddComponent<SoundsScript>();
		// Fourteen sources named sound_0 to sound_13, so the index in the name matches the index
		// in the array.
		sounds.sounds = new AudioSource[14];
		for (int i = 0; i < sounds.sounds.Length; i++)
			sounds.sounds[i] = Make("sound_" + i, go).AddComponent<AudioSource>();
	}

	// ------------------------------------------------------------------------------------------

	static GameObject Make(string name, GameObject parent)
	{
		GameObject go = Kit.Make(name, parent);
		// Every built object goes through here or MakeButton. That is what lets Fill visit it and
		// count its components.
		made.Add(go);
		return go;
	}

	static GameObject Make(string name, GameObject parent, float x, float y, float z)
	{
		GameObject go = Make(name, parent);
		// The coordinates are local, so for a child they are relative to its parent.
		go.transform.localPosition = new Vector3(x, y, z);
		return go;
	}

	// A label in the interface language (LanguageScript's string of that index).
	static void Label(GameObject go, int reference)
	{
		// Text plus the reference index that LanguageReferenceScript uses for this label.
		go.AddComponent<Text>();
		go.AddComponent<LanguageReferenceScript>().reference = reference;
	}

	static Button MakeButton(string name, GameObject parent)
	{
		Button button = Kit.Button(name, parent);
		// The button's object is recorded like any other, so Fill also sees it.
		made.Add(button.gameObject);
		return button;
	}

	static GameObject MakeGold(string name, float x, float z, int value, bool emerald, bool nitroGold, int idEmerald, GameObject canvasPrefab)
	{
		// Every pickup floats at y 0.5 with a kinematic Rigidbody. Its model child has its
		// Animator disabled, and it has a particles child.
		GameObject go = Make(name, null, x, 0.5f, z);
		go.AddComponent<SphereCollider>();
		go.AddComponent<Rigidbody>().isKinematic = true;
		GoldScript gold = go.AddComponent<GoldScript>();
		gold.value = value;
		gold.emerald = emerald;
		gold.nitroGold = nitroGold;
		gold.idEmerald = idEmerald;
		gold.goldCanvas = canvasPrefab;
		gold.goldModel = Make(name + "_model", go);
		gold.goldAnim = gold.goldModel.AddComponent<Animator>();
		gold.goldAnim.enabled = false;
		gold.goldParticles = Make(name + "_particles", go).AddComponent<ParticleSystem>();
		return go;
	}

	static void MakeBonus(string name, float x, float z, ActivateBonusScript.bonus kind)
	{
		// Bonuses also float at y 0.5 and carry only their bonus kind.
		GameObject go = Make(name, null, x, 0.5f, z);
		go.AddComponent<ActivateBonusScript>().currBonus = kind;
	}

	// A trigger that sends nameFonction to target when the player enters it.
	static void MakeChildTrigger(string name, float x, float z, GameObject target, string function)
	{
		// Triggers are always root objects at y 0. parentGo is only the object the call goes to,
		// not the transform parent.
		GameObject go = Make(name, null, x, 0f, z);
		OnTriggerChildScript trigger = go.AddComponent<OnTriggerChildScript>();
		trigger.parentGo = target;
		trigger.nameFonction = function;
	}

	// The inspector's defaults for what the builder left unset: an empty array for an array, and
	// for an engine object (GameObject, Animator, Text, ParticleSystem, AudioSource...) a child
	// named after the field holding one; a game script field gets the scene's only script of that
	// type, if there is exactly one.
	static void Fill(MonoBehaviour mb)
	{
		// Fields whose type comes from the same assembly as GameObject count as engine types. Any
		// other component type counts as a game script.
		Assembly engine = typeof(GameObject).Assembly;
		foreach (FieldInfo f in mb.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			// Readonly fields and fields marked HideInInspector are never filled.
			if (f.IsInitOnly || f.IsDefined(typeof(HideInInspector), false)) continue;
			object value = f.GetValue(mb);
			Type t = f.FieldType;
			if (t.IsArray)
			{
				// A null array becomes an empty array of its element type. An array that is
				// already set is kept as it is.
				if (value == null) f.SetValue(mb, Array.CreateInstance(t.GetElementType(), 0));
				continue;
			}
			// Ints, enums, structs and other non-engine-object fields are left alone.
			if (!typeof(UnityEngine.Object).IsAssignableFrom(t)) continue;
			// A UnityEngine.Object converted to bool is false once destroyed, so only a live
			// reference counts as set.
			if (value != null && (UnityEngine.Object)value) continue;
			if (t == typeof(GameObject))
				f.SetValue(mb, Make(f.Name, mb.gameObject));
			else if (t == typeof(Transform) || t == typeof(RectTransform))
				f.SetValue(mb, Make(f.Name, mb.gameObject).transform);
			else if (typeof(Component).IsAssignableFrom(t))
			{
				// A game script, the camera or a control: the scene's only one; another engine
				// component: a child of its own.
				bool shared = t.Assembly != engine || t == typeof(Camera) || t == typeof(ETCJoystick) || t == typeof(ETCTouchPad);
				if (shared)
				{
					Component only = null;
					int count = 0;
					// Counts every made object that has a t. With PlayerController only on Voulpy,
					// any PlayerController field gets that one. With none or with several, the
					// field stays null.
					foreach (GameObject go in made)
					{
						Component c = go.GetComponent(t);
						if (c != null) { only = c; count++; }
					}
					if (count == 1) f.SetValue(mb, only);
				}
				else if (!t.IsAbstract)
					f.SetValue(mb, Make(f.Name, mb.gameObject).AddComponent(t));
			}
			else if (t.Assembly == engine && !t.IsAbstract && t.GetConstructor(Type.EmptyTypes) != null)
				f.SetValue(mb, Activator.CreateInstance(t));
		}
	}
}
