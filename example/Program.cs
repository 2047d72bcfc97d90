// The host's part: hands the game's scenes to the player and runs its console until input ends.
// dotnet run --project example -- [--editor] [--prefs FILE] [SCENE]
using UnityEngine;

string scene = null, prefs = "playerprefs.txt";
for (int i = 0; i < args.Length; i++)
{
	if (args[i] == "--editor")
		Player.Editor = true;
	else if (args[i] == "--prefs" && i + 1 < args.Length)
		prefs = args[++i];
	else
		scene = args[i];
}
Player.Scenes = Scenes.All;
Player.LoadPrefs(prefs);
Player.Load(scene == null ? 0 : Player.IndexOf(scene));
Player.RunConsole(System.Console.In, System.Console.Out);
