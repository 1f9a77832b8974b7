/*
 * Registers a builder for each of eight scene names with Player. Each builder makes GameObjects,
 * adds the game's components and sets their fields, building every screen from code. Obj places an
 * object at an offset from its parent's position, Spr adds a sprite renderer whose sprite
 * Player.Sprite looks up by name, and Txt adds a text mesh. Templates come from Player.Prefab and
 * are handed to the components that spawn them. Every screen begins with a camera tagged
 * MainCamera, and most end with a Back button naming the scene to return to.
 */
using UnityEngine;

/// <summary>
/// Builds each screen from code with the game's classes, in place of the scene files. Art is a blank
/// placeholder sprite named after what it shows.
/// </summary>
public static class Scenes {
	/// <summary>
	/// These names are the ones the nextScene fields below use, for example "Level" for the Play
	/// button and "Intro" for the splash fader.
	/// </summary>
	public static void Register() {
		Player.Scene("Splash", Splash);
		Player.Scene("Intro", Intro);
		Player.Scene("Level", Level);
		Player.Scene("Play", Play);
		Player.Scene("Settings", Settings);
		Player.Scene("Achievements", Achievements);
		Player.Scene("Credits", Credits);
		Player.Scene("DemoLanding", DemoLanding);
	}

	/// <summary>
	/// The offset is added to the parent's world position at creation time, so it is a world
	/// position: a child at x -3 under a panel at 14.4 ends up at 11.4. Later moves of the parent
	/// are not applied here.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0) {
		var go = new GameObject(name);
		var origin = Vector3.zero;
		if (parent != null) {
			go.transform.SetParent(parent.transform);
			origin = parent.transform.position;
		}
		go.transform.position = origin + new Vector3(x, y, z);
		return go;
	}

	static SpriteRenderer Spr(GameObject go, string sprite) {
		var ren = go.AddComponent<SpriteRenderer>();
		ren.sprite = Player.Sprite(sprite);
		return ren;
	}

	static TextMesh Txt(GameObject go, string text = "") {
		var tm = go.AddComponent<TextMesh>();
		tm.text = text;
		return tm;
	}

	/// <summary>
	/// Sprites("gem", 5) gives the sprites named "gem 0" to "gem 4", in that order.
	/// </summary>
	static Sprite[] Sprites(string name, int count) {
		var sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = Player.Sprite(name + " " + i);
		return sprites;
	}

	/// <summary>
	/// The sprite name is the lower-cased object name, so the "Play" button uses "play"; buttons
	/// sit at x 0 at the given height.
	/// </summary>
	static GameObject Button(string name, float y) {
		var go = Obj(name, null, 0, y);
		Spr(go, name.ToLowerInvariant());
		return go;
	}

	/// <summary>
	/// The camera sits at z -10 and is tagged so that Camera.main, and through it Program.Show, can
	/// find it.
	/// </summary>
	static GameObject Camera() {
		var camera = Obj("Main Camera", null, 0, 0, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		return camera;
	}

	static void Back(string nextScene) {
		Obj("Back").AddComponent<BackButton>().nextScene = nextScene;
	}

	/// <summary>
	/// The mask is made from the prefab with a Warning text child. It is returned so that the load,
	/// purchase and upgrade controls can be given it.
	/// </summary>
	static GameObject BlackMask() {
		var mask = Player.Prefab("Black Mask");
		Spr(mask, "black mask");
		mask.AddComponent<MaskControl>();
		Txt(Obj("Warning", mask));
		return mask;
	}

	/// <summary>
	/// Splash makes the shared managers. Program.Show finds the audio object by the exact name
	/// "Audio Manager (Persistent)", so renaming it hides the music line.
	/// </summary>
	static void Splash() {
		Camera();
		Obj("GV").AddComponent<GV>();
		var audio = Obj("Audio Manager (Persistent)");
		audio.AddComponent<AudioSource>();
		audio.AddComponent<AudioManager>();
		Obj("Chart Manager").AddComponent<ChartManager>();
		Obj("View Control").AddComponent<ViewControl>();
		Obj("AdMob Manager").AddComponent<AdMobManager2>();
		var splash = Obj("Splash");
		Spr(splash, "splash");
		splash.AddComponent<SplashFader>().next_scene = "Intro";
	}

	/// <summary>
	/// Menu buttons are stacked at x 0 from y 0 down to y -6, one unit apart.
	/// </summary>
	static void Intro() {
		Camera();
		var blackMask = BlackMask();
		var title = Obj("Title", null, 0, 5);
		Spr(title, "title");
		title.AddComponent<Bounce>();
		var titleLight = Obj("Title Light");
		titleLight.AddComponent<Light>();
		titleLight.AddComponent<TitleSwingLight>();
		var swinging = Obj("Swinging Light");
		swinging.AddComponent<Light>();
		swinging.AddComponent<SwingingLight>();
		var gem = Obj("Gem", null, 0, 2);
		Spr(gem, "gem");
		var randomSprite = gem.AddComponent<RandomSprite>();
		randomSprite.dir = "Gems";
		randomSprite.rotateRate = 0.5f;
		// The Shadow child uses the same sprite name as the gem it sits under.
		Spr(Obj("Shadow", gem), "gem");
		var money = Obj("Money", null, 2, 2);
		Txt(money);
		money.AddComponent<AnimatedMoney>();
		Txt(Obj("Shadow", money));
		Txt(Obj("Title Text", null, 0, 4), "Chain gems, make money").gameObject.AddComponent<RandomFontCol>();
		Button("Play", 0).AddComponent<Transition>().nextScene = "Level";
		Button("Load", -1).AddComponent<LoadButton>().blackmask = blackMask;
		Button("Settings", -2).AddComponent<Transition>().nextScene = "Settings";
		Button("Records", -3).AddComponent<Transition>().nextScene = "Achievements";
		Button("Credits", -4).AddComponent<Transition>().nextScene = "Credits";
		var leaderboards = Button("Leaderboards", -5);
		leaderboards.AddComponent<ClickNonSticky>();
		leaderboards.AddComponent<ShowLeaderboard>();
		var achievements = Button("Achievements", -6);
		achievements.AddComponent<ClickNonSticky>();
		achievements.AddComponent<ShowAchievement>();
		// The title screen's Back is given an empty scene name.
		Back(string.Empty);
	}

	static void Level() {
		Camera();
		var panel = Obj("Level Panel");
		panel.AddComponent<LevelPanelControl>();
		// Two menus are placed at y 3 and y -3 (3 - 6i), tagged "level menu", with base levels 0
		// and 1; each State child starts with the locked sprite.
		for (int i = 0; i < 2; i++) {
			var menu = Obj("Level " + i, panel, 0, 3 - 6 * i);
			menu.tag = "level menu";
			Spr(menu, "level");
			var control = menu.AddComponent<LevelMenuControl>();
			control.base_level = i;
			control.lockedSprite = Player.Sprite("locked");
			control.unlockedSprite = Player.Sprite("unlocked");
			control.doneSprite = Player.Sprite("done");
			Spr(Obj("State", menu), "locked");
		}
		Obj("Next", null, 4, -7).AddComponent<NextPage>().panel = panel;
		Obj("Prev", null, -4, -7).AddComponent<PrevPage>().panel = panel;
		Back("Intro");
	}

	static void Play() {
		// Camera() returns the camera, so Money Burst sits as a child at the camera's own
		// position.
		Obj("Money Burst", Camera()).AddComponent<ParticleSystem>();
		Obj("Main light").AddComponent<Light>().intensity = 1f;
		var cashBar = Obj("Cash Bar", null, 0, 8);
		Txt(Obj("Text", cashBar));
		Txt(Obj("Percent", cashBar));
		Txt(Obj("Text", Obj("Time Bar", null, 0, 7)));
		Txt(Obj("Text", Obj("Rate Bar", null, 0, 6)));

		// Templates are built first because the tile, wheel, special event and controller set up
		// below hold references to them; the same explosion is given to both the tile and the
		// wheel.
		var explosion = Player.Prefab("Explosion");
		explosion.AddComponent<ParticleSystem>();
		explosion.AddComponent<SelfDestroy>();
		var tile = Player.Prefab("Tile");
		Spr(tile, "gem");
		tile.AddComponent<ParticleSystem>();
		var tileControl = tile.AddComponent<Tile>();
		tileControl.sprite_type = Sprites("gem", 5);
		tileControl.explosion = explosion;
		var glow = Obj("Glow", tile);
		Spr(glow, "glow");
		glow.AddComponent<GlowPulsate>();
		// The glow starts inactive.
		glow.SetActive(false);
		Txt(Obj("Text", tile));
		Obj("Spotlight", tile).AddComponent<Light>().enabled = false;
		var textBlast = Player.Prefab("Text Blast");
		Txt(textBlast);
		textBlast.AddComponent<TextBlast>();
		Txt(Obj("Shadow", textBlast));
		var blackMask = BlackMask();
		var gameover = Player.Prefab("Gameover Panel");
		gameover.AddComponent<Gameover>();
		Txt(Obj("Current Time", gameover));
		Txt(Obj("Best Time", gameover));
		Obj("Exit", gameover).AddComponent<PausedExitButton>();
		var tutorial = Player.Prefab("Tutorial");
		Spr(tutorial, "tutorial 0");
		tutorial.AddComponent<Tutorial>().pageSprite = Sprites("tutorial", 3);
		var pause = Player.Prefab("Pause Panel");
		pause.AddComponent<PausedPanel>();
		Txt(Obj("Paused Text", pause), "Paused");
		Obj("Resume", pause).AddComponent<PausedResumeButton>();
		Obj("Restart", pause).AddComponent<PausedRestartButton>();
		Obj("Save", pause).AddComponent<PausedSaveButton>();
		Obj("Exit", pause).AddComponent<PausedExitButton>();
		var wheelPanel = Player.Prefab("Lucky Wheel");
		var wheel = Obj("Wheel", wheelPanel);
		Spr(wheel, "wheel");
		wheel.AddComponent<AudioSource>();
		var wheelControl = wheel.AddComponent<WheelControl>();
		wheelControl.textblast = textBlast;
		wheelControl.explosion = explosion;
		var special = Player.Prefab("Special Event");
		// The special event is moved to z -6 after being made from its template.
		special.transform.position = new Vector3(0, 0, -6);
		Spr(special, "event");
		var specialEvent = special.AddComponent<SpecialEvent>();
		specialEvent.event_sprite = Sprites("event", 7);
		specialEvent.text_blast = textBlast;
		specialEvent.lucky_wheel = wheelPanel;

		var controller = Obj("Play Controller").AddComponent<PlayController>();
		controller.tile_prefab = tile;
		controller.text_blast = textBlast;
		controller.gameoverPanel = gameover;
		controller.tutorial = tutorial;
		Obj("Event Launcher").AddComponent<EventLauncher>().specialEvent = special;
		Obj("Pause", null, 4, 8).AddComponent<PauseControl>().pausePanel = pause;
		// The two pan buttons lead left to the upgrade panel at x -14.4 and right to the invest
		// panel at x 14.4.
		Obj("Upgrades", null, -4, -8).AddComponent<CameraPan>().dir = CameraPan.Dir.left;
		Obj("Invest", null, 4, -8).AddComponent<CameraPan>().dir = CameraPan.Dir.right;

		var invest = Obj("Invest Panel", null, 14.4f);
		for (int i = 0; i < 12; i++) {
			// Twelve options fill four columns and three rows: i = 5 gives column 1 and row 1, an
			// offset of (-1, 3), which is world x 13.4 under the panel.
			var biz = Obj("Biz Option " + i, invest, -3 + 2 * (i % 4), 5 - 2 * (i / 4));
			Spr(biz, "business " + i);
			var investBiz = biz.AddComponent<InvestBiz>();
			investBiz.bizIndx = i;
			investBiz.progSprite = Sprites("progress", 4);
			Spr(Obj("progress", biz), "progress 0");
		}
		var purchase = Obj("Purchase", invest, 0, -3);
		Spr(purchase, "purchase");
		var purchaseAction = purchase.AddComponent<PurchaseAction>();
		purchaseAction.blackmask = blackMask;
		purchaseAction.text_blast = textBlast;
		Txt(Obj("Biz Detail", purchase));
		Txt(Obj("Level", purchase));
		Spr(Obj("hand", invest), "hand");
		Obj("Invest Exit", invest, 0, -8).AddComponent<InvestExit>();

		var upgrades = Obj("Upgrade Panel", null, -14.4f);
		for (int i = 0; i < 5; i++) {
			// The five upgrades sit at offsets y 6, 3, 0, -3 and -6, and each gets eight tool
			// sprites.
			var upgrade = Obj("Upgrade " + i, upgrades, 0, 6 - 3 * i);
			Spr(upgrade, "upgrade");
			var button = upgrade.AddComponent<UpgradeButton>();
			button.upgradeIndx = i;
			button.tool = Sprites("tool", 8);
			button.blackmask = blackMask;
			button.text_blast = textBlast;
			Txt(Obj("Detail", upgrade));
			Txt(Obj("Level", upgrade));
			Spr(Obj("Icon", upgrade), "tool 0");
			Spr(Obj("progress", upgrade), "bar");
		}
		// The upgrade panel's exit uses the same InvestExit component as the invest panel's exit.
		Obj("Upgrade Exit", upgrades, 0, -8).AddComponent<InvestExit>();
	}

	/// <summary>
	/// The sprites are looked up by the lower-cased name, for example "sound", "sound on" and
	/// "sound off"; ClickSticky is added before the setting component T.
	/// </summary>
	static void Toggle<T>(string name, float y) where T : Component, new() {
		var go = Obj(name, null, 0, y);
		Spr(go, name.ToLowerInvariant());
		var sticky = go.AddComponent<ClickSticky>();
		sticky.onSprite = Player.Sprite(name.ToLowerInvariant() + " on");
		sticky.offSprite = Player.Sprite(name.ToLowerInvariant() + " off");
		go.AddComponent<T>();
	}

	static void Settings() {
		Camera();
		Toggle<SoundSetting>("Sound", 2);
		Toggle<TutorialSetting>("Tutorial", -2);
		Back("Intro");
	}

	static void Achievements() {
		Camera();
		var records = Obj("Records Panel");
		records.AddComponent<AchievePanelControl>();
		var panel = Obj("Panel 0", records);
		// Txt returns the heading's TextMesh, and its gameObject becomes the parent of the Detail
		// text; the four Leader headings step down 3 units from y 6.
		for (int i = 0; i < 4; i++) Txt(Obj("Detail", Txt(Obj("Leader H" + i, panel, 0, 6 - 3 * i)).gameObject));
		for (int p = 1; p <= 2; p++) {
			// Panels 1 and 2 sit at x 14.4 and 28.8 under the records panel, each with five
			// Achieve headings that have a Detail text and an Icon.
			panel = Obj("Panel " + p, records, 14.4f * p);
			for (int i = 0; i < 5; i++) {
				var heading = Obj("Achieve H" + i, panel, 0, 6 - 3 * i);
				Txt(heading);
				Txt(Obj("Detail", heading));
				Spr(Obj("Icon", heading), "achievement");
			}
		}
		Obj("Next", null, 4, -8).AddComponent<NextPage>().panel = records;
		Obj("Prev", null, -4, -8).AddComponent<PrevPage>().panel = records;
		Back("Intro");
	}

	/// <summary>
	/// The two store links are shared by Credits and DemoLanding.
	/// </summary>
	static void Stores() {
		Obj("Store 1", null, -3, -4).AddComponent<OpenStore>().developer = "garnevio";
		Obj("Store 2", null, 3, -4).AddComponent<OpenStore>().developer = "partner";
	}

	static void Credits() {
		Camera();
		Txt(Obj("Credit Main", null, -2, 4)).gameObject.AddComponent<CreditMainText>();
		Txt(Obj("Credit Detail", null, 2, 4)).gameObject.AddComponent<CreditDetailText>();
		Stores();
		Obj("Music Site", null, 0, -6).AddComponent<OpenUrl>().url = "http://www.incompetech.com";
		Obj("Sound Site", null, 0, -7).AddComponent<OpenUrl>().url = "http://www.freesound.org";
		Back("Intro");
	}

	static void DemoLanding() {
		Camera();
		Txt(Obj("Message", null, 0, 3)).gameObject.AddComponent<DemoLanding>();
		Stores();
		// The demo landing screen leads back to Level, not to Intro.
		Back("Level");
	}
}
