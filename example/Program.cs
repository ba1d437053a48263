// The start: loads the race level and takes a command a line for the players' keys and the panel's buttons.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

Race.Load();
for (string line; (line = Console.ReadLine()) != null;)
{
	string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
	// Looked up once per line, before the branches, so continue and menu can be refused while it
	// is null.
	GameObject panel = GameObject.Find("ContinuePanel");
	// Both numbers must parse as floats, or the line falls through to the help text; "play 1 0"
	// holds the squirrel's axis at 1 and leaves the car's at 0.
	if (words.Length == 3 && words[0] == "play" && float.TryParse(words[1], out float squirrel) && float.TryParse(words[2], out float car))
	{
		Race.Play(squirrel, car);
		// Lists, in this order, which of the three panels the round left findable.
		Console.WriteLine("panels: " + string.Join(" ", new[] { "FoPanel", "SqPanel", "ContinuePanel" }.Where(name => GameObject.Find(name) != null)));
		Score(Shown("FoxScore"), Shown("SquirrelScore"));
	}
	else if (words.Length == 1 && (words[0] == "continue" || words[0] == "menu") && panel == null)
		Console.WriteLine("the Continue panel is not showing");
	else if (words.Length == 1 && words[0] == "continue")
	{
		panel.GetComponent<Continue>().YesContinue();
		Console.WriteLine("level: " + Application.loadedLevelName);
	}
	else if (words.Length == 1 && words[0] == "menu")
	{
		panel.GetComponent<Continue>().ExitToMainMenu();
		Console.WriteLine("level: " + Application.loadedLevelName);
		GameManager game = GameObject.Find("GameManager").GetComponent<GameManager>();
		// After the exit the score comes from the GameManager's fields, not from the score texts
		// that Shown reads.
		Score(game.iFoxScore.ToString(), game.iSquirrelScore.ToString());
	}
	else
		Console.WriteLine("commands: play S C (S the squirrel's A/D, C the car's arrows: -1, 0 or 1), continue, menu");
}

static string Shown(string text) => GameObject.Find(text)?.GetComponent<Text>().text ?? "-";

static void Score(string fox, string squirrel) => Console.WriteLine($"score: fox {fox} squirrel {squirrel}");
