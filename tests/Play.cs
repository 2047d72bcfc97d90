using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a clean engine and plays the game's scenes as the console does.</summary>
public abstract class Play
{
	protected Play()
	{
		Player.Reset();
		Player.Scenes = Scenes.All;
	}

	/// <summary>From the splash to the menu's Main screen, past the offer pop of the first start.</summary>
	protected static void ToMain()
	{
		Player.Load(0);
		Player.Wait(5);
		Click("NO THANKS");
	}

	protected static void Click(string text)
	{
		Assert.True(Player.Click(text), "nothing shows " + text + "\n" + Player.Screen());
		Player.Frames(2);
	}

	protected static bool Shows(string text)
	{
		return Player.Drawn.Any(c => c.Text == text);
	}

	protected static bool Logged(string line)
	{
		return Player.Log.Any(l => l.Contains(line));
	}

	protected static string Screen
	{
		get { return Player.Screen(); }
	}
}
