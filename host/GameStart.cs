// The start's share of Unity, used by the console (Program.cs) and by the tests: the settings
// pointed at this machine, the server stand-ins, the persistent GameManager, scenes built by name
// from a short table (scene objects and the MonoBehaviours on them; classes not in the build are
// skipped), and blank placeholder prefabs for Resources.Load carrying the children the code looks up.
// What a scene would hold in its fields (textures, skins, objects) is filled with blanks.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using ServerStandIns;

namespace Host
{
	public static class GameStart
	{
		public const string FirstScene = "Login";
		public static GameWebServer WebServer;
		public static JasmineServer Jasmine;

		// Scene name → "object name: Class, Class" lines. Login has no script: GameManager logs in.
		public static readonly Dictionary<string, string[]> Scenes = new Dictionary<string, string[]> {
			{ "Login", new string[0] },
			{ "ChooseHero", new[] { "ChooseHero: ChooseHero" } },
			{ "UpdateGame", new[] { "UpdateGame: UpdateGame", "ProgressBar: GUIProgressBar" } },
			{ "WorldMap", new[] { "WorldMap: WorldMap", "Directional light: Light", "WorldEnvirontment: WorldEnvirontment" } },
			{ "DailyReward", new[] { "DailyReward: DailyReward" } },
			{ "Gameplay", new[] { "Main Camera: Camera, CameraControl", "Gameplay: Gameplay", "Player Mat 1: Playmat", "Player Mat 2: Playmat",
				"drawPathAll: iTweenPath", "drawPathEnemy: iTweenPath", "GraveyardDisplay: GraveyardListDisplay, DeckListDisplay",
				"EnemyGraveyardDisplay: GraveyardListDisplay", "Stage: GUITexture, Stage" } },
			{ "Lobby", new[] { "Lobby: Lobby" } },
			{ "Merchant", new[] { "Merchant: Merchant" } },
			{ "DeckBuilder", new[] { "Main Camera: Camera", "DeckBuilder: DeckBuilder" } },
			{ "Tournaments", new[] { "TourObject: Tournament" } },
			{ "MeltdownSelect", new[] { "Main Camera: Camera", "DraftMode: DraftMode" } },
			{ "Victory", new[] { "EndGame: EndGame, StatsAnimator", "Award: Award" } },
			{ "Defeat", new[] { "EndGame: EndGame, StatsAnimator", "Award: Award" } },
			{ "Draw", new[] { "EndGame: EndGame, StatsAnimator", "Award: Award" } },
			{ "Message", new[] { "Message: Message" } },
		};

		// The songs the screens put on AudioManager's playlist; every scene's "Music" object holds them as blank clips.
		static readonly string[] songs = { "Menu2", "MenuTheme", "Battle1", "Battle2", "Battle3", "Victory", "Failure" };

		// Children of the card prefabs ("card", "BasicCard", "DeckCard") that the code finds by name.
		static readonly string[] cardParts = { "Card Front", "Card Back", "Foil", "attack", "health", "ShadowEnergy",
			"weaponDurability", "attack_bg_zoom", "health_bg_zoom", "AbilityExhausted", "AbilityExhaustedFull",
			"NumberOfCard", "GraveyardActivate", "CursePriest" };

		// Untyped loads under these paths are textures; others are prefabs.
		static readonly List<string> textureFolders = new List<string> { "GUI/", "Cards/", "cards/", "playmat" };

		// Points the settings at this machine, starts the server stand-ins (unless given),
		// sets the login (PlayerPrefs "login", read by GameManager.Awake), creates the persistent
		// GameManager and loads the scene.
		public static void Begin(string login, string scene = FirstScene, GameWebServer server = null, JasmineServer jasmine = null)
		{
			WebServer = server ?? WebServer ?? new GameWebServer();
			Jasmine = jasmine ?? Jasmine ?? new JasmineServer(0, WebServer.State);
			Connect(login, scene, WebServer.Port, Jasmine.Port);
		}

		// The same with the stand-ins of another start on this machine (a second player).
		public static void Connect(string login, string scene, int port, int jasminePort)
		{
			EngineLoop.Reset();
			BuildConfig.url = "http://127.0.0.1:" + port;
			BuildConfig.cardsBaseUrl = BuildConfig.url + "/cards/";
			BuildConfig.jasmineServer = "127.0.0.1";
			BuildConfig.jasminePort = jasminePort;
			BuildConfig.enableTournament = true;
			Resources.Provider = Placeholder;
			EngineLoop.SceneLoader = Build;
			if (login != null)
				PlayerPrefs.SetString("login", login);
			new GameObject("GameManager").AddComponent<GameManager>();
			Application.LoadLevel(scene);
		}

		// Undoes Begin's engine settings (the tests share the engine's static state); the caller
		// stops the servers it gave.
		public static void End()
		{
			EngineLoop.Reset();
			Resources.Provider = null;
			EngineLoop.SceneLoader = null;
			Application.loadedLevelName = string.Empty;
			PlayerPrefs.DeleteKey("login");
			WebServer = null;
			Jasmine = null;
		}

		public static Type ClassNamed(string name)
		{
			Assembly stubs = typeof(GameObject).Assembly;
			return typeof(GameManager).Assembly.GetType(name) ?? stubs.GetType("UnityEngine." + name) ?? stubs.GetType(name);
		}

		// EngineLoop.SceneLoader: builds the scene's objects, inactive until their fields are filled.
		public static void Build(string scene)
		{
			string[] objects;
			if (!Scenes.TryGetValue(scene, out objects)) {
				Debug.Log("Scene " + scene + " is not in the start's table: empty scene");
				return;
			}
			foreach (string line in objects) {
				string[] parts = line.Split(':');
				GameObject go = new GameObject(parts[0].Trim());
				go.SetActive(false);
				foreach (string cls in parts[1].Split(',')) {
					Type t = ClassNamed(cls.Trim());
					if (t != null)
						FillFields(go.AddComponent(t));
				}
				Arrange(scene, go);
				go.SetActive(true);
			}
			Music music = new GameObject("Music").AddComponent<Music>();
			music.music = Array.ConvertAll(songs, delegate(string song) { return (AudioClip)Resources.Blank(song, typeof(AudioClip)); });
			music.musicFile = new string[0];
		}

		// What the scenes hold beyond blanks: the hero portraits, the chest and its card, the mats, the draw paths.
		static void Arrange(string scene, GameObject go)
		{
			ChooseHero choose = go.GetComponent<ChooseHero>();
			if (choose != null) {
				choose.portraits = new GameObject[10];
				for (int i = 0; i < 10; i++) {
					GameObject p = new GameObject("Portrait " + (i + 1));
					new GameObject("health").transform.parent = p.transform;
					p.AddComponent<BoxCollider>();
					p.AddComponent<ChoosePortrait>().cardNumber = i;
					choose.portraits[i] = p;
				}
			}
			DailyReward reward = go.GetComponent<DailyReward>();
			if (reward != null) {
				reward.chest.AddComponent<Animation>();
				reward.chest.AddComponent<BoxCollider>();
				reward.chest.AddComponent<BroadcastClick>().methodName = "OnChestClicked";
				reward.card = (GameObject)UnityEngine.Object.Instantiate(Resources.Load("BasicCard"));
				reward.card.SetActive(false);
			}
			if (go.GetComponent<EndGame>() != null) {
				// The end screen's button: its click goes up to EndGame.Close.
				GameObject button = Part("Continue", go);
				button.AddComponent<BoxCollider>();
				button.AddComponent<BroadcastClick>().methodName = "Close";
			}
			iTweenPath path = go.GetComponent<iTweenPath>();
			if (path != null) {
				// The card draw paths: from the deck's corner up and to the hand.
				path.pathName = go.name;
				path.nodes.AddRange(new[] { new Vector3(60, 1, -40), new Vector3(30, 20, -50), new Vector3(0, 1, -60) });
			}
			if (go.name == "EnemyGraveyardDisplay")
				go.GetComponent<GraveyardListDisplay>().side = 1;
			if (go.GetComponent<Playmat>() != null) {
				Part("GraveyardActivate", go);
				if (go.name == "Player Mat 2")
					go.GetComponent<Playmat>().playerSide = 1;
			}
		}

		// A child object, a quad (the digit and card faces set their mesh's uv).
		static GameObject Part(string name, GameObject parent)
		{
			GameObject child = new GameObject(name);
			child.AddComponent<MeshFilter>().mesh.vertices = new Vector3[4];
			child.transform.parent = parent.transform;
			return child;
		}

		// Length of the texture arrays a scene would fill (hero icons, environments...): the deck
		// builder's LOAD reads hero icons 1 to 32.
		const int BlankArrayLength = 33;

		// Blank textures (and texture arrays), skins, engine components (audio sources, cameras...) on
		// child objects, and child objects (quads, with the script of the field's name if there is
		// one, e.g. environment → Environment) for the component's empty public fields.
		static void FillFields(Component c)
		{
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance)) {
				if (f.FieldType.Assembly != typeof(GameObject).Assembly || f.GetValue(c) != null)
					continue;
				if (typeof(Texture).IsAssignableFrom(f.FieldType) && !f.FieldType.IsAbstract || f.FieldType == typeof(Texture))
					f.SetValue(c, Resources.Blank(f.Name, f.FieldType));
				else if (f.FieldType.IsArray && typeof(Texture).IsAssignableFrom(f.FieldType.GetElementType())) {
					Array blanks = Array.CreateInstance(f.FieldType.GetElementType(), BlankArrayLength);
					for (int i = 0; i < blanks.Length; i++)
						blanks.SetValue(Resources.Blank(f.Name + i, f.FieldType.GetElementType()), i);
					f.SetValue(c, blanks);
				} else if (f.FieldType == typeof(GUISkin))
					f.SetValue(c, new GUISkin());
				else if (typeof(Component).IsAssignableFrom(f.FieldType) && f.FieldType != typeof(Transform) && !f.FieldType.IsAbstract)
					f.SetValue(c, Part(f.Name, c.gameObject).AddComponent(f.FieldType));
				else if (f.FieldType == typeof(GameObject) || f.FieldType == typeof(Transform)) {
					GameObject child = Part(f.Name, c.gameObject);
					Type script = ClassNamed(char.ToUpperInvariant(f.Name[0]) + f.Name.Substring(1));
					if (script != null && typeof(MonoBehaviour).IsAssignableFrom(script) && script.Assembly == typeof(GameManager).Assembly
						&& c.GetType() != script)
						FillFields(child.AddComponent(script));
					f.SetValue(c, f.FieldType == typeof(GameObject) ? (object)child : child.transform);
				}
			}
		}

		// Resources.Provider: card prefabs with their named parts and the card script, the pop-up
		// prefabs with theirs, anything else blank (a texture, a GameObject, or an asset of the asked type).
		public static UnityEngine.Object Placeholder(string path, Type type)
		{
			if (type == null && textureFolders.Exists(delegate(string f) { return path.StartsWith(f); }))
				type = typeof(Texture2D);
			if (type != null && type != typeof(GameObject) && type != typeof(UnityEngine.Object))
				return Resources.Blank(path, type);
			GameObject go = EngineLoop.NewPrefab(path.Substring(path.LastIndexOf('/') + 1));
			go.AddComponent<MeshFilter>().mesh.vertices = new Vector3[4];   // a quad (numbers set its uv)
			string[] children = null;
			if (path == "card" || path == "BasicCard" || path == "DeckCard")
				children = cardParts;
			else if (path == "Targeting")
				children = new[] { "target", "origin" };
			if (children != null)
				foreach (string name in children)
					Part(name, go);
			if (children == cardParts)
				go.transform.Find("Card Front").gameObject.AddComponent<DelayedLoadTexture>();
			if (path == "BasicCard" || path == "DeckCard")
				go.AddComponent<BasicCard>();
			if (path == "card") {
				// A card of the match: its script and the highlight particles (the game adds the dragging).
				go.AddComponent<CardObject>();
				Part("energyFragments", Part("particles", go)).AddComponent<ParticleSystem>();
				GameObject outline = Part("outline", go);
				CardOutline colours = outline.AddComponent<CardOutline>();
				for (int i = 0; i < colours.outlines.Length; i++)
					colours.outlines[i] = new Material();
				outline.AddComponent<CardHighlight>();
			}
			if (path.StartsWith("attacks/")) {
				// A one-shot attack effect: emits, then removes itself.
				go.AddComponent<ParticleEmitter>();
				EmitAndDestroy timer = go.AddComponent<EmitAndDestroy>();
				timer.timeToEmit = 1f;
				timer.timeUntilDestroy = 2f;
			}
			if (path == "Activated")
				FillFields(go.AddComponent<ActivatedScript>());   // the cast card's circle: its two waves
			// The world environment's birds and clouds (WorldEnvirontment).
			if (path == "Bird")
				go.AddComponent<Bird>();
			if (path == "FollowingBird") {
				go.AddComponent<Animation>();
				go.AddComponent<FollowBird>();
			}
			if (path.StartsWith("FlyingCloud")) {
				go.AddComponent<ParticleEmitter>();
				go.AddComponent<Cloud>();
			}
			if (path == "Targeting") {
				// The targeting line: from origin to target, with their particles.
				go.AddComponent<LineRenderer>();
				RayCastMouseDrag drag = go.AddComponent<RayCastMouseDrag>();
				drag.Origin = go.transform.Find("origin");
				drag.Target = go.transform.Find("target");
				drag.Origin.gameObject.AddComponent<ParticleSystem>();
				drag.Target.gameObject.AddComponent<ParticleSystem>();
			}
			return go;
		}
	}
}
