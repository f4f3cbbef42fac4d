using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The engine and the game keep static state: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the game as a new user does, in the player's MainMenu scene, and presses
/// buttons with the player's own commands. No script may raise an error along the way.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly TextWriter console = Console.Out;
	protected readonly StringWriter Output = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(Output);
		PlayerPrefs.DeleteAll();
		Utilities.Mode = string.Empty;
		Utilities.MissionNumber = 1;
		Utilities.OpenLevels = Utilities.OpenMode = false;
		Advertisement.NextResult = ShowResult.Finished;
		Player.Start();
	}

	public void Dispose()
	{
		Console.SetOut(console);
		Assert.Empty(Engine.Errors);
	}

	protected void Run(params string[] commands)
	{
		foreach (string command in commands) Player.Do(command);
	}

	protected static GameObject Obj(string name) { return Engine.Named(name); }
	protected static float Y(string name) { return Obj(name).transform.localPosition.y; }
	protected static string Text(string name) { return Obj(name).GetComponent<UILabel>().text; }
	protected static bool Active(string name) { return Obj(name).activeSelf; }
	protected static int Cash { get { return Utilities.GET_CashINAccount(); } }
	protected static T Find<T>(string name) where T : class { return Obj(name).GetComponent<T>(); }
	protected bool Printed(string text) { return Output.ToString().Contains(text); }

	/// <summary>Adopts the first puppy and names it, which opens the mode panel.</summary>
	protected void AdoptAndName(string name = "Rex")
	{
		Run("call MainMenu.Play", "call MainMenu.AdoptMe_Puppy1", "call MainMenu.OpenMode", "type NameInput " + name, "call MainMenu.SetName");
	}

	/// <summary>From a new game to the given level of a mode, through the menu.</summary>
	protected void PlayLevel(string mode, int level = 1)
	{
		AdoptAndName();
		Run("call MainMenu.OpenEnvironmentPanel", "call MainMenu.PlayLevel_" + mode, "call LevelsButton.PlayLevel_" + level);
	}
}
