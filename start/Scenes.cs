using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The scenes the scripts load by name: each names its GameObjects and the scripts on them.
/// What a field reaches comes by the engine's placeholder rule; only numbers a job cannot run
/// without are set here.
/// </summary>
public static class Scenes
{
	/// <summary>The first scene.</summary>
	public const string First = "LoadingScene";

	public static void Register(string[] editionFlags)
	{
		Engine.Scenes[First] = delegate
		{
			var loader = Add("LoadingMainLoop", typeof(LoadMainLoop));
			foreach (string flag in editionFlags) Set(loader.GetComponent(typeof(LoadMainLoop)), flag, true);
		};
	}

	/// <summary>A root object with these scripts.</summary>
	public static GameObject Add(string name, params Type[] scripts)
	{
		var go = new GameObject(name);
		foreach (Type t in scripts) go.AddComponent(t);
		return go;
	}

	/// <summary>Sets a script's public field by name, as an inspector value.</summary>
	public static void Set(object script, string field, object value)
	{
		FieldInfo f = script.GetType().GetField(field);
		if (f == null) throw new ArgumentException("no field " + field + " on " + script.GetType().Name);
		f.SetValue(script, value);
	}
}
