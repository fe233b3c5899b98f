/*
 * Plays the GamePlay scene frame by frame and checks what the scripts do: speed from holding,
 * bombs and pickups scoring by speed, game over and play again, the ad-bought bonus run, the map
 * laid out and cleared, sounds and the banner. The constructor resets the statics that outlive a
 * scene load, points PlayerPrefs at a temp file, seeds Random, captures the console and loads the
 * scene, so every test starts alike. Tests advance time with Program's Run and Tap, put prefab
 * clones beside the player, and read HUD texts, Engine.objects and the captured output. Since all
 * of it is static, tests run one at a time.
 */
using UnityEngine;
using static Program;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test plays the GamePlay scene as the example lays it out, from a fresh start.
public class GameTests {

	readonly StringWriter console = new();

	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before every one.
	/// </summary>
	public GameTests()
	{
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "EndlessRunnerTests", "PlayerPrefs.txt");
		PlayerPrefs.DeleteAll();
		B._scoreB = 0;
		UnityRewardAds._paraBonus = 0;
		ChaControl._moveSpeed = 0f;
		ChaControl.TimeBegin = 30f;
		ChaControl._onGround3D = 0;
		Time.timeScale = 1f;
		Input.held = false;
		Input.mousePosition = default;
		Environment.SetEnvironmentVariable("ADS_RESULT", null);
		// A fixed seed makes Random's draws repeat from run to run.
		UnityEngine.Random.InitState(1);
		Console.SetOut(console);
		GamePlay.Load();
	}

	static GameObject Player => GameObject.FindWithTag("Player");
	static float Speed => ChaControl._moveSpeed;
	/// <summary>
	/// Find sees only active objects, and the button is built inactive, so this is true only while
	/// the button is shown.
	/// </summary>
	static bool GameOver => GameObject.Find("PlayAgainBT") != null;

	/// <summary>
	/// Works because GamePlay names each spawner's object after its type, as with spawnPointBomb.
	/// </summary>
	static T Spawner<T>() => GameObject.Find(typeof(T).Name).GetComponent<T>();

	static string Hud(string name) => GameObject.Find(name).GetComponent<TextMesh>().text;

	static List<GameObject> Clones(string name) => Engine.objects.Where(o => o.name == name + "(Clone)").ToList();

	static IEnumerable<GameObject> Pieces(string kind) => Engine.objects.Where(o => o.name.StartsWith(kind) && o.name.EndsWith("(Clone)"));

	/// <summary>
	/// The copy joins the scene at once and is tested for overlap in the next frame. At scale 1, a
	/// 1-wide box placed 0.3 to the side of the player's 0.06-wide one overlaps it, since 0.3 * 2 =
	/// 0.6 &lt; 1 + 0.06.
	/// </summary>
	static GameObject Place(GameObject prefab, float dx, float dy = 0f) =>
		GameObject.Instantiate(prefab, Player.transform.position + new Vector3(dx, dy, 0), Quaternion.identity);

	/// <summary>
	/// Turns the object's world position into screen pixels, so that the camera's ScreenPointToRay
	/// maps the tap back onto the object.
	/// </summary>
	static void Tap(GameObject target) => Program.Tap(Camera.main.WorldToScreenPoint(target.transform.position));

	[Fact]
	public void Start_ShowsTheCharacterFollowedByTheCameraAndTheHud()
	{
		Assert.Null(Player);
		Run(false, 0.1f);
		Assert.NotNull(Player);
		var camera = Camera.main.transform.position;
		Assert.Equal(Player.transform.position.x + 2f, camera.x, 3);
		Assert.Equal(Player.transform.position.y + 2f, camera.y, 3);
		Assert.Equal(new[] { " 0", " 0", " 0", " 0" }, new[] { "Score", "Speed", "Best", "BonusTime" }.Select(Hud));
	}

	[Fact]
	public void Run_HoldingSpeedsUpOnTheGroundAndLettingGoSlowsDown()
	{
		Run(true, 3f);
		Assert.Equal(3f, Speed, 1);
		Assert.Equal(" " + Speed, Hud("Speed"));
		Assert.True(Player.transform.position.x > 4f);
		Assert.True(Player.GetComponent<Animator>().GetBool("OnGround"));
		var model = GameObject.Find("Model").GetComponent<Animator>();
		Assert.Equal(1, model.GetInteger("amt"));
		Assert.True(model.speed > 1f);
		var streak = GameObject.Find("SpeedTexture1");
		Assert.True(streak.GetComponent<SpriteRenderer>().enabled);
		Assert.Equal(Speed / 15, streak.transform.localScale.x, 3);
		Assert.False(GameObject.Find("speedATK").GetComponent<SpriteRenderer>().enabled);

		Run(false, 4f);
		Assert.Equal(0f, Speed);
		Assert.Equal(0, model.GetInteger("amt"));
	}

	[Fact]
	public void Run_OffTheGroundHoldingDoesNotSpeedUp()
	{
		Run(false, 0.1f);
		Player.transform.position += new Vector3(0, 2, 0);
		Run(true, 1f);
		Assert.Equal(0f, Speed);
		Assert.False(Player.GetComponent<Animator>().GetBool("OnGround"));
		Assert.Equal(2, GameObject.Find("Model").GetComponent<Animator>().GetInteger("amt"));
	}

	[Fact]
	public void Bombs_ComeOnceFastAndScoreWhenLetGo()
	{
		Run(true, 5.5f);
		Run(false, 4.5f);
		var bomb = Clones("Bomb").Concat(Clones("BombGreen")).First();
		var x = bomb.transform.position.x;
		Run(false, 0.5f);
		// A bomb moves 1.5 units left in these 30 frames, which is 3 units a second.
		Assert.Equal(x - 1.5f, bomb.transform.position.x, 2);

		var red = Place(Spawner<spawnPointBomb>()._Bomb, 0.3f);
		Run(false, 0.1f);
		Assert.True(red.transform.localScale.x < 1f);
		Assert.Equal(1, B._scoreB);
		Assert.Equal(" 1", Hud("Score"));
		Assert.Single(Clones("Score1"));
		Assert.Contains("sound: score 1", console.ToString());
	}

	// A red bomb scores while let go, a green one while held, by speed; the other way round ends the game.
	[Theory]
	[InlineData("bomb", false, 10f, 1)]
	[InlineData("bomb", false, 17f, 5)]
	[InlineData("bomb", false, 19.5f, 10)]
	[InlineData("bomb", true, 10f, 0)]
	[InlineData("bombGreen", true, 10f, 1)]
	[InlineData("bombGreen", true, 17f, 5)]
	[InlineData("bombGreen", true, 20f, 10)]
	[InlineData("bombGreen", false, 10f, 0)]
	public void Bombs_ScoreByBandOrEndTheGame(string tag, bool held, float speed, int points)
	{
		// Round(0.05 / (1/60)) gives 3 frames; then one more frame runs with the chosen speed and
		// hold.
		Run(false, 0.05f);
		ChaControl._moveSpeed = speed;
		var bombs = Spawner<spawnPointBomb>();
		Place(tag == "bomb" ? bombs._Bomb : bombs._BombGreen, 0.3f);
		Run(held, 1 / 60f);
		Assert.Equal(points, B._scoreB);
		Assert.Equal(points == 0, GameOver);
		Assert.Equal(points == 0 ? 0f : 1f, Time.timeScale);
		Assert.Contains("sound: " + (points == 0 ? "game over" : "score " + points), console.ToString());
	}

	[Theory]
	[InlineData(16f, 1)]
	[InlineData(10f, 0)]
	public void Pickups_ComeEveryOneToTwoSecondsAndScoreWhenTouchedFast(float speed, int points)
	{
		Run(false, 2.1f);
		Assert.NotEmpty(Clones("B1").Concat(Clones("B2")).Concat(Clones("B3")));

		ChaControl._moveSpeed = speed;
		var pickup = Place(Spawner<spawnPoint>()._b1, 0.3f);
		Run(false, 1 / 60f);
		Assert.Equal(points, B._scoreB);
		Assert.Equal(points == 0, Engine.objects.Contains(pickup));
		Assert.Equal(points, Clones("EX1").Count);
	}

	[Fact]
	public void GameOver_StopsTimeAndPlayAgainKeepsTheBestScore()
	{
		Run(false, 0.05f);
		var bombs = Spawner<spawnPointBomb>();
		Place(bombs._Bomb, 0.3f);
		Run(false, 0.5f);
		// The red bomb met while let go scores 1, and the green one met while let go ends the
		// game, so the best score becomes 1.
		Place(bombs._BombGreen, 0.3f);
		Run(false, 0.5f);
		Assert.True(GameOver);
		Assert.Equal(0f, Time.timeScale);
		var x = Player.transform.position.x;
		Run(true, 1f);
		// With timeScale at 0 the engine's deltaTime is 0, and the test expects that to hold the
		// player in place even while the screen is held.
		Assert.Equal(x, Player.transform.position.x);

		// A scene asked for with SceneManager.LoadScene is built at the end of the next frame, so
		// the checks wait for Run.
		GameObject.Find("GameState").GetComponent<GameState>()._PlayAgain();
		Run(false, 0.1f);
		Assert.False(GameOver);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(" 0", Hud("Score"));
		Assert.Equal(" 1", Hud("Best"));
		Assert.Equal(" 1", Hud("GameState"));
		Assert.Equal(1, PlayerPrefs.GetInt("highScore"));
	}

	[Theory]
	[InlineData(5, 3, 5)]
	[InlineData(2, 3, 3)]
	public void BestScore_IsReplacedOnlyByAHigherOne(int last, int best, int expected)
	{
		// These are set before Load, so the new scene reads them when it starts.
		PlayerPrefs.SetInt("score", last);
		PlayerPrefs.SetInt("highScore", best);
		GamePlay.Load();
		Run(false, 0.05f);
		Assert.Equal(" " + expected, Hud("Best"));
	}

	[Fact]
	public void Bonus_ComesDriftsAndATapOnItGivesABonusRun()
	{
		int frames = 0;
		// Runs frame by frame, at most 7200 frames (120 s), until the first Bonus clone appears;
		// the count must land between 3600 and 7199, that is from 60 s to under 120 s.
		for (; frames < 120 * 60 && Clones("Bonus").Count == 0; frames++) Engine.Frame();
		Assert.InRange(frames, 60 * 60, 120 * 60 - 1);
		var drifting = Clones("Bonus")[0];
		var x = drifting.transform.position.x;
		Run(false, 1f);
		Assert.Equal(x + 0.5f, drifting.transform.position.x, 2);

		// A press at pixel (10, 10), near the bottom left and away from the bonus, must leave a
		// console line ending in Air.
		Input.mousePosition = new Vector3(10, 10, 0);
		Run(true, 1 / 60f);
		Assert.EndsWith("Air" + Environment.NewLine, console.ToString());

		var bonus = Place(Spawner<spawnPointBonus>()._Bonus, 3f, 1f);
		Tap(bonus);
		Assert.Contains("rewarded ad shown: Finished", console.ToString());
		Assert.DoesNotContain(bonus, Engine.objects);
		Assert.Contains(Clones("EX1"), e => e.transform.position.Equals(bonus.transform.position));
		Assert.DoesNotContain(Clones("EX1"), e => Math.Abs(e.transform.position.x - drifting.transform.position.x) < 0.1f);
		Run(false, 1f);
		Assert.Equal(20f, Speed);
		Assert.Equal(0.2f, Player.transform.position.y, 3);
		Assert.Equal(RigidbodyType2D.Kinematic, Player.GetComponent<Rigidbody2D>().bodyType);
		Assert.Equal(10f, Player.GetComponent<BoxCollider2D>().size.y);
		Assert.True(GameObject.Find("speedBonus").GetComponent<SpriteRenderer>().enabled);
		Assert.True(GameObject.Find("speedATK").GetComponent<SpriteRenderer>().enabled);
		// Read from the HUD after 1 s of the bonus run, the remaining time must lie between 28.9
		// and 29.
		Assert.InRange(float.Parse(Hud("BonusTime")), 28.9f, 29f);

		var score = B._scoreB;
		var popups = Clones("Score10").Count;
		Place(Spawner<spawnPointBomb>()._Bomb, 0.3f);
		Run(true, 1 / 60f);
		// During the bonus run, even a red bomb met while held scores 10 to 12 points and adds one
		// more Score10 popup.
		Assert.InRange(B._scoreB - score, 10, 12);
		Assert.Equal(popups + 1, Clones("Score10").Count);
		Assert.False(GameOver);
	}

	[Fact]
	public void Bonus_RunEndsAfterThirtySeconds()
	{
		UnityRewardAds._paraBonus = 1;
		Run(false, 29.9f);
		Assert.Equal(20f, Speed);
		// 29.9 s is 1794 frames; 0.2 s more, 12 frames, carries the run past 30 s.
		Run(false, 0.2f);
		Assert.Equal(0, UnityRewardAds._paraBonus);
		Assert.Equal(" 0", Hud("BonusTime"));
		Assert.Equal(RigidbodyType2D.Dynamic, Player.GetComponent<Rigidbody2D>().bodyType);
		Assert.Equal(1.05f, Player.GetComponent<BoxCollider2D>().size.y);
		Assert.False(GameObject.Find("speedBonus").GetComponent<SpriteRenderer>().enabled);
	}

	[Theory]
	[InlineData("Skipped")]
	[InlineData("Failed")]
	public void Bonus_AnAdNotWatchedToTheEndGivesNoBonus(string result)
	{
		// Read by the ad stub's Show, where Skipped or Failed replaces the default Finished.
		Environment.SetEnvironmentVariable("ADS_RESULT", result);
		Run(false, 0.05f);
		var bonus = Place(Spawner<spawnPointBonus>()._Bonus, 3f, 1f);
		Tap(bonus);
		Assert.Contains("rewarded ad shown: " + result, console.ToString());
		Assert.DoesNotContain(bonus, Engine.objects);
		Run(false, 1f);
		Assert.Equal(0, UnityRewardAds._paraBonus);
		Assert.Equal(0f, Speed);
	}

	[Fact]
	public void World_IsLaidOutAheadAndRemovedBehind()
	{
		Run(false, 0.05f);
		var first = Clones("Map15")[0];
		Assert.Equal(0f, first.transform.position.x);
		// Consecutive pieces sit 7 units apart, the width of every map piece except Map6, Map12
		// and Map18.
		Assert.Equal(new[] { 0f, 7f, 14f, 21f }, Pieces("Map").Select(o => o.transform.position.x));
		Assert.Equal(4, Pieces("Sky").Count());

		var far = Place(Spawner<spawnPointBomb>()._Bomb, 0f, 5f);
		var explosion = Place(GameObject.Find("Player").GetComponent<ChaControl>()._EX1, 0f, 5f);
		Run(false, 1.1f);
		// Effects get a _time of 1 in GamePlay.Effect, and the copy is expected gone by 1.1 s.
		Assert.DoesNotContain(explosion, Engine.objects);
		Run(true, 5f);
		Run(false, 5f);
		Assert.DoesNotContain(first, Engine.objects);
		Assert.DoesNotContain(far, Engine.objects);
		var camera = Camera.main.transform.position.x;
		var maps = Pieces("Map").Select(o => o.transform.position.x).ToList();
		// The map must reach from the camera's destruction point, 20 units behind, to its
		// generation point, 14 units ahead.
		Assert.True(maps.Min() >= camera - 20f && maps.Max() >= camera + 14f);
	}

	[Fact]
	public void Sounds_AnimationEventsPlayTheirClips()
	{
		Run(false, 0.05f);
		var model = GameObject.Find("Model").GetComponent<soundAnimation>();
		// These are called directly, since the engine's Animator plays no clips and so raises no
		// animation events.
		model._PlayFoot();
		model._PlayJump();
		model._PlayGug();
		Assert.EndsWith(string.Join(Environment.NewLine, "sound: foot", "sound: jump", "sound: landing", ""), console.ToString());
	}

	[Fact]
	public void BannerAd_IsRequestedAtTheBottomWithTheAndroidUnit()
	{
		Run(false, 1 / 60f);
		Assert.Contains("banner ad ca-app-pub-3940256099942544/6300978111, 320x50, at the Bottom", console.ToString());
	}
}
