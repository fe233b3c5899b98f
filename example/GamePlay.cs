// The GamePlay scene, laid out in code as the editor would lay it out, with blank placeholders for
// art: objects with no sprites, clips with only a name.
using UnityEngine;

public static class GamePlay {

	/// <summary>
	/// Map pieces go on this layer, and the player's ground mask is 1 &lt;&lt; 8 = 256, which is
	/// the bit for this layer. Both read this one constant, so they must change together.
	/// </summary>
	public const int GroundLayer = 8;

	// Registers the scene under the name that GameState._PlayAgain loads, and loads it.
	public static void Load()
	{
		// Engine.Load looks the name up in scenes, so the entry has to exist before the call. A
		// later load under the same name runs Build again on an emptied object list.
		Engine.scenes["GamePlay"] = Build;
		Engine.Load("GamePlay");
	}

	/// <summary>
	/// Lays out the whole scene in one pass. Prefabs made here leave the object list and come into
	/// the scene only as clones.
	/// </summary>
	static void Build()
	{
		var camera = Make("Main Camera", 2, 2, null, -10);
		camera.tag = "MainCamera";
		camera.AddComponent<Camera>();
		camera.AddComponent<CamFollow>();
		camera.AddComponent<UnityRewardAds>();
		camera.AddComponent<AdmobBannerAds>()._AndroidAdMobBanner = "ca-app-pub-3940256099942544/6300978111";
		// As a child of the camera, this point keeps 20 units behind it on x while the camera
		// moves, because a child's position is its parent's plus its own.
		Make("PlatformDestructionPoint", -20, 0, camera.transform);

		// One explosion prefab, shared by the player, the three pickups and the bonus.
		var explosion = Effect("EX1");

		var player = Make("Player", 0, 0);
		player.tag = "Player";
		// Find, FindWithTag and the frame loop all skip inactive objects, so the player takes no
		// part until something sets it active.
		player.SetActive(false);
		var cha = player.AddComponent<ChaControl>();
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<BoxCollider2D>().size = new Vector2(0.06f, 1.05f);
		player.AddComponent<Animator>();
		cha._selectGround = 1 << GroundLayer;
		cha._SpeedTexture1 = Sprite("SpeedTexture1", player);
		cha._speedATK = Sprite("speedATK", player);
		cha._speedBonus = Sprite("speedBonus", player);
		cha._score1 = Effect("Score1");
		cha._score5 = Effect("Score5");
		cha._score10 = Effect("Score10");
		cha._EX1 = explosion;
		var model = Make("Model", 0, 0, player.transform);
		model.AddComponent<ChaControl3D>();
		model.AddComponent<Animator>();
		model.AddComponent<AudioSource>();
		var steps = model.AddComponent<soundAnimation>();
		steps._foot = Clip("foot");
		steps._jump = Clip("jump");
		steps._gug = Clip("landing");
		Make("SelectCha", 0, 0).AddComponent<selectCha>()._cha1 = player;

		var sm = Make("SM", 0, 0);
		sm.AddComponent<AudioSource>();
		var sounds = sm.AddComponent<SM>();
		sounds._sound1 = Clip("score 1");
		sounds._sound5 = Clip("score 5");
		sounds._sound10 = Clip("score 10");
		sounds._gameOver = Clip("game over");

		var playAgain = Make("PlayAgainBT", 0, 0);
		playAgain.SetActive(false);
		var state = Make("GameState", 0, 0);
		state.AddComponent<TextMesh>();
		state.AddComponent<GameState>()._PlayAgainBT = playAgain;
		Hud<score>("Score");
		Hud<scoreSpeed>("Speed");
		Hud<highScore>("Best");
		Hud<BonusScore>("BonusTime");
		Make("BonusTimer", 0, 0).AddComponent<BonusTimer>();

		var maps = Make("PlatformGenerator", 0, 0).AddComponent<PlatformGenerator>();
		// The generation points ride on the camera 14 units ahead of it, and the spawn points
		// below ride 10 units ahead.
		maps._MapgenerationPoint = Make("MapGenerationPoint", 14, 0, camera.transform).transform;
		// The counts must match the generators' numbered fields: 20 fills _Map1 to _Map20, and 15
		// fills _Sky1 to _Sky15.
		Pieces(maps, "Map", 20);
		var skies = Make("PlatformSkyGenerator", 0, 0).AddComponent<PlatformSkyGenerator>();
		skies._SkygenerationPoint = Make("SkyGenerationPoint", 14, 0, camera.transform).transform;
		Pieces(skies, "Sky", 15);

		var pickups = Make("spawnPoint", 10, 0, camera.transform).AddComponent<spawnPoint>();
		pickups._b1 = Mover<B>("B1").gameObject;
		pickups._b2 = Mover<B>("B2").gameObject;
		pickups._b3 = Mover<B>("B3").gameObject;
		foreach (var b in new[] { pickups._b1, pickups._b2, pickups._b3 }) b.GetComponent<B>()._EX1 = explosion;
		var bombs = Make("spawnPointBomb", 10, 0, camera.transform).AddComponent<spawnPointBomb>();
		bombs._Bomb = Mover<Bomb>("Bomb", "bomb").gameObject;
		bombs._BombGreen = Mover<BombGreen>("BombGreen", "bombGreen").gameObject;
		var bonus = Mover<Bonus>("Bonus");
		bonus._EX1 = explosion;
		// Physics.Raycast looks only at 3D Collider boxes, and the bonus is the one object given
		// one here.
		bonus.gameObject.AddComponent<Collider>();
		Make("spawnPointBonus", 10, 0, camera.transform).AddComponent<spawnPointBonus>()._Bonus = bonus.gameObject;
	}

	static GameObject Make(string name, float x, float y, Transform parent = null, float z = 0)
	{
		var o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, z);
		return o;
	}

	// A prefab: an object kept out of the scene, for Instantiate to copy.
	static GameObject Prefab(string name)
	{
		var o = new GameObject(name);
		// The constructor has just added the object to the scene. Taking it back out keeps it out
		// of Update, Find and overlap checks, while the copies that Instantiate makes join the
		// scene.
		Engine.objects.Remove(o);
		return o;
	}

	static GameObject Effect(string name)
	{
		var o = Prefab(name);
		o.AddComponent<autoDestroyEX>()._time = 1f;
		return o;
	}

	/// <summary>
	/// The tag defaults to Untagged, and the bombs pass bomb or bombGreen. The BoxCollider2D keeps
	/// its default size of 1 by 1.
	/// </summary>
	static T Mover<T>(string name, string tag = "Untagged") where T : Component, new()
	{
		var o = Prefab(name);
		o.tag = tag;
		o.AddComponent<BoxCollider2D>();
		o.AddComponent<destroyTime>();
		return o.AddComponent<T>();
	}

	// Map1… or Sky1… for a generator's fields; the map pieces are ground, a few of them short.
	static void Pieces(MonoBehaviour generator, string kind, int count)
	{
		for (int i = 1; i <= count; i++) {
			var piece = Prefab(kind + i);
			piece.AddComponent<DestroyPlatform>();
			if (kind == "Map") {
				piece.layer = GroundLayer;
				// A piece is 4 wide where i is a multiple of 6, else 7, so of the 20 map pieces,
				// Map6, Map12 and Map18 are the short ones.
				piece.AddComponent<BoxCollider2D>().size = new Vector2(i % 6 == 0 ? 4f : 7f, 5.6f);
			}
			// GetField finds only public fields and gives null for a name the generator lacks, in
			// which case this call throws.
			generator.GetType().GetField("_" + kind + i).SetValue(generator, piece);
		}
	}

	static GameObject Sprite(string name, GameObject parent)
	{
		var o = Make(name, 0, 0, parent.transform);
		o.AddComponent<SpriteRenderer>();
		return o;
	}

	static void Hud<T>(string name) where T : Component, new()
	{
		var o = Make(name, 0, 0);
		o.AddComponent<TextMesh>();
		o.AddComponent<T>();
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };
}
