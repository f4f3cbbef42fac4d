/*
 * Drives the game from text commands, one per line of standard input. Main builds and starts the
 * scenes, then passes each line to Do until input ends or a quit runs. Do splits the line into a
 * command word and its arguments, then hands them to a handler, and most handlers look objects up
 * through Engine and print one line of result. Call finds a live component by type, picks a public
 * method that fits the argument count, converts the argument, invokes the method and then advances
 * one engine frame.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Starts the game in MainMenu and reads one command a line from standard input (see README).
/// </summary>
public static class Player
{
	/// <summary>
	/// Do returns false only after quitting, and Main then returns at once. If input simply ends,
	/// the quit after the loop still runs, so the game quits exactly once either way.
	/// </summary>
	public static void Main()
	{
		Start();
		string line;
		while ((line = Console.ReadLine()) != null)
			if (!Do(line)) return;
		Do("quit");
	}

	/// <summary>
	/// Scenes are registered before Engine.Start, and one frame runs after it, before any command
	/// is read.
	/// </summary>
	public static void Start()
	{
		Scenes.Register();
		Engine.Start();
		Engine.Frame();
	}

	/// <summary>Carries out one command; false once the game has quit.</summary>
	public static bool Do(string line)
	{
		// A limit of three pieces keeps the rest of the line together in the third, so "type
		// NameInput hello world" types "hello world".
		string[] words = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		// Commands that take one name use everything after the command word, so "show Main Camera"
		// looks up "Main Camera", spaces included.
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "call": Call(words.Length > 1 ? words[1] : "", words.Length > 2 ? words[2] : null); break;
			case "wait": Wait(rest); break;
			case "touch": Console.WriteLine(Engine.Touch(rest) ? "touched " + rest : "nothing active named " + rest + ", or no player"); break;
			case "show": Show(rest); break;
			case "type": Type(words.Length > 1 ? words[1] : "", words.Length > 2 ? words[2] : ""); break;
			case "pref": Console.WriteLine(rest + " = " + (PlayerPrefs.Raw(rest) ?? "(not set)")); break;
			// Returning false is what ends Main's read loop.
			case "quit": Engine.Quit(); Console.WriteLine("quit"); return false;
			default: Console.WriteLine("commands: call Type.Method [arg], wait S, touch Name, show Name, type Name text, pref Key, quit"); break;
		}
		return true;
	}

	// Presses the button bound to a public method of the scene's first active component of that type.
	static void Call(string target, string arg)
	{
		// The target must be exactly Type.Method. Any other number of dots leaves type null, which
		// is reported as no active component. The type name is looked up in the assembly that
		// holds MainMenu.
		string[] parts = target.Split('.');
		System.Type type = parts.Length == 2 ? typeof(MainMenu).Assembly.GetType(parts[0]) : null;
		// IsInstanceOfType also matches subclasses, so "MissionTimer.INCTimer" reaches an
		// AgilityTimer. Only enabled components on active objects count, and the first in
		// Engine.All order wins.
		MonoBehaviour component = type == null ? null : Engine.All
			.Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<MonoBehaviour>())
			.FirstOrDefault(c => type.IsInstanceOfType(c) && c.enabled);
		if (component == null)
		{
			Console.WriteLine("no active " + (type == null ? target : type.Name) + " in this scene");
			return;
		}
		// With no argument, only methods whose parameters are all optional qualify. With one
		// argument, a method needs at least one parameter and at most one required parameter.
		// Among overloads, the first one GetMethods returns is used.
		MethodInfo method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public)
			.FirstOrDefault(m => m.Name == parts[1] && m.GetParameters().Count(p => !p.IsOptional) <= (arg == null ? 0 : 1) && m.GetParameters().Length >= (arg == null ? 0 : 1));
		if (method == null)
		{
			Console.WriteLine("no button " + target + (arg == null ? "" : " taking " + arg));
			return;
		}
		object[] args;
		try
		{
			// The argument fills only the first parameter, and every other parameter takes its
			// declared default.
			args = method.GetParameters().Select((p, i) => i == 0 && arg != null
				? Argument(arg, p.ParameterType) : p.DefaultValue).ToArray();
		}
		catch (Exception e) when (e is FormatException || e is InvalidCastException || e is OverflowException)
		{
			Console.WriteLine(target + " does not take " + arg);
			return;
		}
		Console.WriteLine("called " + target + (arg == null ? "" : " " + arg));
		// An exception thrown inside the called method goes to Engine.Fail as its inner exception,
		// and the frame after the call still runs.
		try { method.Invoke(component, args); }
		catch (TargetInvocationException e) { Engine.Fail(target + ": " + e.InnerException); }
		Engine.Frame();
	}

	// A GameObject argument names an object of the loaded scene, found as show finds it.
	static object Argument(string arg, System.Type type)
	{
		// The invariant culture makes "2.5" convert the same way on every locale.
		if (type != typeof(GameObject)) return Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
		GameObject go = Engine.Named(arg);
		// Throwing InvalidCastException lets the filter in Call report an unknown object name as
		// an argument the method does not take.
		if (go == null) throw new InvalidCastException();
		return go;
	}

	static void Wait(string seconds)
	{
		float s;
		// A failed parse prints the usage and runs no game time.
		if (!float.TryParse(seconds, NumberStyles.Float, CultureInfo.InvariantCulture, out s)) { Console.WriteLine("wait takes seconds, such as wait 2.5"); return; }
		Engine.Run(s);
		Console.WriteLine("waited " + seconds + " s");
	}

	static void Show(string name)
	{
		GameObject go = Engine.Named(name);
		if (go == null) { Console.WriteLine("nothing named " + name); return; }
		string text = name + " active=" + go.activeSelf + " pos=" + go.transform.localPosition;
		if (go.GetComponent<UILabel>() != null) text += " text=\"" + go.GetComponent<UILabel>().text + "\"";
		// The fill prints with up to two decimals: 0.5 gives "0.5", 1 gives "1", and 0.333 gives
		// "0.33".
		if (go.GetComponent<UITexture>() != null) text += " fill=" + go.GetComponent<UITexture>().fillAmount.ToString("0.##", CultureInfo.InvariantCulture);
		if (go.GetComponent<UIButton>() != null) text += " sprite=\"" + go.GetComponent<UIButton>().normalSprite + "\"";
		Console.WriteLine(text);
	}

	// Typing into an input field puts the text on its label.
	static void Type(string name, string text)
	{
		GameObject go = Engine.Named(name);
		// Any named object that has a UILabel counts as an input.
		if (go == null || go.GetComponent<UILabel>() == null) { Console.WriteLine("no input named " + name); return; }
		go.GetComponent<UILabel>().text = text;
		Console.WriteLine("typed \"" + text + "\" into " + name);
	}
}
