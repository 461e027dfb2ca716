using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host: builds the first scene with the edition flags given as arguments, then reads a
/// player's lines from standard input and prints what the player would see change.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		PlayerPrefs.File = Environment.GetEnvironmentVariable("GAME_PREFS") ?? "game.prefs";
		PlayerPrefs.Load();
		Engine.Output = Console.WriteLine;
		Boot(args);
		string line;
		while (!Application.quit && (line = Console.ReadLine()) != null)
		{
			try { Run(line); }
			catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException || e is ArgumentException) { Console.WriteLine("? " + line + ": " + e.Message); }
		}
		// The engine writes the save when the game quits.
		PlayerPrefs.Save();
		return 0;
	}

	/// <summary>Registers the scene table and builds the first scene.</summary>
	public static void Boot(params string[] editionFlags)
	{
		Scenes.Register(editionFlags);
		Engine.LoadScene(Scenes.First);
		Watch();
	}

	/// <summary>One input line: frames N, send OBJECT METHOD [VALUE], move OBJECT X Y Z, input NAME VALUE, show OBJECT, load SCENE.</summary>
	public static void Run(string line)
	{
		string[] w = Words(line);
		if (w.Length == 0) return;
		switch (w[0])
		{
			case "frames":
				Frames(int.Parse(w[1]));
				break;
			case "send":
				if (w.Length > 3) Find(w[1]).SendMessage(w[2], Value(w[3]), SendMessageOptions.DontRequireReceiver);
				else Find(w[1]).SendMessage(w[2], SendMessageOptions.DontRequireReceiver);
				Watch();
				break;
			case "load":
				Engine.LoadScene(w[1]);
				Watch();
				break;
			case "move":
				Find(w[1]).transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4]));
				break;
			case "input":
				Input.Set(w[1], F(w[2]));
				break;
			case "show":
				GameObject shown = Find(w[1]);
				Console.WriteLine(w[1] + " at " + shown.transform.position + (shown.activeInHierarchy ? "" : " (inactive)") + (shown.isStatic ? " (static)" : ""));
				foreach (Component c in shown.GetComponentsInChildren(typeof(Component)).Where(c => c.gameObject.name == w[1]))
					foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
						Console.WriteLine(c.GetType().Name + "." + f.Name + " = " + Show(f.GetValue(c)));
				break;
			default:
				throw new ArgumentException("unknown line");
		}
	}

	/// <summary>Words split at spaces; a name with spaces goes in double quotes.</summary>
	static string[] Words(string line)
	{
		var words = new List<string>();
		string[] parts = line.Split('"');
		for (int i = 0; i < parts.Length; i++)
			if (i % 2 == 1) words.Add(parts[i]);
			else words.AddRange(parts[i].Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries));
		return words.ToArray();
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n && !Application.quit; i++)
		{
			Engine.Frame();
			Watch();
		}
	}

	static GameObject Find(string name)
	{
		GameObject go = Engine.Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? Engine.Objects.FirstOrDefault(g => g.name == name);
		if (go == null) throw new ArgumentException("no object " + name);
		return go;
	}

	static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static object Value(string s)
	{
		int i; float f; bool b;
		if (bool.TryParse(s, out b)) return b;
		if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out i)) return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out f)) return f;
		return s;
	}

	static string Show(object v)
	{
		if (v is Array a) return "[" + string.Join(", ", a.Cast<object>().Select(Show)) + "]";
		if (v is UnityEngine.Object o) return o == null ? "null" : o.name;
		return v == null ? "null" : Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	static readonly Dictionary<UILabel, string> seen = new Dictionary<UILabel, string>();

	/// <summary>Prints each label whose text changed.</summary>
	public static void Watch()
	{
		foreach (GameObject g in Engine.Objects.ToList())
			foreach (UILabel label in g.GetComponentsInChildren(typeof(UILabel)).Where(c => c.gameObject == g))
			{
				string before;
				if (seen.TryGetValue(label, out before) ? before == label.text : label.text == "") continue;
				seen[label] = label.text;
				Engine.Output("label " + g.name + ": " + label.text);
			}
	}
}
