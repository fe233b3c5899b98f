// Does the engine's part for the game's scripts: loads the GamePlay scene on the engine stand-in,
// runs its frames at 60 a second from typed commands, and prints the screen as text after each.
using System.Globalization;
using UnityEngine;

public static class Program {

	const string Commands = "commands: hold S | release S | tap X Y | again";
	static readonly string[] HudTexts = { "Score", "Speed", "Best", "GameState", "BonusTime" };

	public static void Main()
	{
		GamePlay.Load();
		for (string line; (line = Console.ReadLine()) != null;) {
			var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 2 && (words[0] == "hold" || words[0] == "release") && Number(words[1], out var seconds)) {
				Run(words[0] == "hold", seconds);
			} else if (words.Length == 3 && words[0] == "tap" && Number(words[1], out var x) && Number(words[2], out var y)) {
				Tap(new Vector3(x, y, 0));
			} else if (words.Length == 1 && words[0] == "again") {
				if (GameObject.Find("PlayAgainBT") == null) {
					Engine.Write("the play-again button is not shown");
					continue;
				}
				GameObject.Find("GameState").GetComponent<GameState>()._PlayAgain();
				Run(false, 2 * Engine.step);
			} else {
				Engine.Write(Commands);
				continue;
			}
			Screen();
		}
	}

	static bool Number(string word, out float value) => float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);

	// Holds the screen, or lets it go, for that long.
	public static void Run(bool held, float seconds)
	{
		Input.held = held;
		for (int i = (int)Math.Round(seconds / Engine.step); i > 0; i--) Engine.Frame();
	}

	// Presses the screen at that pixel for a frame, and lets it go for one.
	public static void Tap(Vector3 position)
	{
		Input.mousePosition = position;
		Run(true, Engine.step);
		Run(false, Engine.step);
	}

	static void Screen()
	{
		var camera = Camera.main;
		var lines = new List<string> { string.Join(" |", HudTexts.Select(n => " " + n + ":" + GameObject.Find(n).GetComponent<TextMesh>().text)) };
		var player = GameObject.FindWithTag("Player");
		if (player != null) lines.Add(" Player at " + player.transform.position);
		foreach (var o in Engine.objects.Where(o => o.name.EndsWith("(Clone)") && o.activeInHierarchy)) {
			var p = camera.WorldToScreenPoint(o.transform.position);
			if (p.x >= 0 && p.x <= camera.pixelWidth && p.y >= 0 && p.y <= camera.pixelHeight)
				lines.Add(FormattableString.Invariant($"   {o.name} at ({p.x:0}, {p.y:0})"));
		}
		if (GameObject.Find("PlayAgainBT") != null) lines.Add(" GAME OVER");
		Engine.Write(string.Join(Environment.NewLine, lines));
	}
}
