/*
 * Runs a scene without the engine, from a terminal. The first argument picks the scene and an
 * optional second one gives the contest info as JSON; Scenes.Open then builds and starts it. Each
 * line read from standard input becomes one command, and every command is followed by Show. Show
 * runs 60 frames, then prints the tree of active objects with their texts and sprites, and then
 * the game state and time scale.
 */
using System;
using System.Text.Json;
using UnityEngine;
using UnityEngine.UI;
using Privador;
using Privador.UI;

// dotnet run --project example -- [MainMenu|Arcade|Tournament] [CONTEST_JSON], then commands on standard input.
string scene = args.Length > 0 ? args[0] : "MainMenu";
// ContestInfo holds public fields, not properties, and System.Text.Json skips fields unless
// IncludeFields is set.
if (args.Length > 1)
	SingleTon<LeaderboardContestManager>.Instance.contestInfo = JsonSerializer.Deserialize<LeaderboardContestManager.ContestInfo>(args[1], new JsonSerializerOptions { IncludeFields = true });
Scenes.Open(scene);
Show();
string line;
while ((line = Console.ReadLine()) != null)
{
	Console.WriteLine("> " + line);
	// The key stays pressed only until the first frame that Show runs, which clears it.
	if (line == "Escape")
		Input.pressed = KeyCode.Escape;
	else if (line.StartsWith("coins "))
		MainMenu.Instance.SetCoinsText(int.Parse(line.Substring(6)));
	else if (line.StartsWith("tab "))
		MainMenu.Instance.buttonClicked(Enum.Parse<UIEnums.UIScreenID>(line.Substring(4)));
	else if (GameObject.Find(line))
		GameObject.Find(line).GetComponent<Button>().onClick.Invoke();
	else
		Console.WriteLine("No open object named " + line);
	Show();
}

// One second of frames, then each open object with its text and sprite.
void Show()
{
	for (int i = 0; i < 60; i++)
		Engine.Frame();
	// Only root objects start a printout; Print reaches their children by recursion.
	foreach (GameObject o in Engine.objects)
		if (o.transform.parent == null)
			Print(o.transform, "");
	Console.WriteLine("Game state: " + SingleTon<GameManager>.Instance.gameState + ", time scale: " + Time.timeScale);
}

void Print(Transform t, string indent)
{
	// An inactive object is skipped together with its whole subtree.
	if (!t.gameObject.activeSelf)
		return;
	Text text = t.GetComponent<Text>();
	Image image = t.GetComponent<Image>();
	// The Text and Image checks rely on Object's conversion to bool, which is false for null.
	Console.WriteLine(indent + t.name + (text ? " \"" + text.text + "\"" : "") + (image && image.sprite ? " [" + image.sprite.name + "]" : ""));
	foreach (Transform child in t)
		Print(child, indent + "  ");
}
