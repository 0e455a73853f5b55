// The host's part, as Unity plays it: loads a scene holding scripts of src/, each on an object of
// its own name, sets and prints static values, taps, holds keys and runs on; at a LoadLevel the
// scene is gone and only static values are printed; else it runs on 0.1 s for the last answers.
// Last, it prints the objects, the labels of the last frame and the PlayerPrefs, and saves them.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;

class Program
{
	const string usage = "usage: dotnet run --project example -- SCENE SCRIPT... [Class.member=value]... [tap:NAME | key:NAME | wait:SECONDS | Class.member]...";

	static int Main(string[] args)
	{
		Type[] types = typeof(menu).Assembly.GetTypes();
		Type[] scripts = args.Skip(1).Select(a => types.FirstOrDefault(t => t.Name == a && t.IsSubclassOf(typeof(MonoBehaviour)))).TakeWhile(t => t != null).ToArray();
		string[] steps = args.Skip(1 + scripts.Length).ToArray();
		if (scripts.Length == 0)
			return Fail(args.Length > 1 ? args[1] : "");
		foreach (string step in steps.Where(s => s.Contains('=')))
		{
			if (!Member(types, step.Split('=')[0], step.Split('=')[1]))
				return Fail(step);
		}
		PlayerLoop.LoadScene(args[0], scripts);
		foreach (string step in steps.Where(s => !s.Contains('=')))
		{
			KeyCode key;
			float seconds;
			if (Member(types, step, null))
				continue;
			if (Application.isLoadingLevel)
				Console.WriteLine("-- the scene is gone: " + step + " not done --");
			else if (step.StartsWith("tap:") && PlayerLoop.Tap(step.Substring(4)))
				continue;
			else if (step.StartsWith("key:") && Enum.TryParse(step.Substring(4), out key))
				PlayerLoop.HoldKey(key);
			else if (step.StartsWith("wait:") && float.TryParse(step.Substring(5), NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
				PlayerLoop.Run(seconds);
			else
				return Fail(step);
		}
		if (!Application.isLoadingLevel)
			PlayerLoop.Run(0.1f);
		Console.WriteLine("-- objects: " + string.Join(", ", PlayerLoop.objects.Select(o => o.activeInHierarchy ? o.name : o.name + " (hidden)")));
		Console.WriteLine("-- last frame drew --");
		foreach (var d in PlayerLoop.drawn)
			Console.WriteLine((d.button ? "button: " : "label: ") + d.text.Trim());
		PlayerPrefs.Save();
		Console.WriteLine("-- PlayerPrefs, saved --");
		foreach (string line in File.ReadAllLines("playerprefs.txt"))
			Console.WriteLine(line);
		return 0;
	}

	static int Fail(string step)
	{
		Console.Error.WriteLine("cannot do '" + step + "': no such script, object, button, key or static member here, or a value of the wrong kind\n" + usage);
		return 2;
	}

	// sets (value given) or prints a static field, named Class.member
	static bool Member(Type[] types, string name, string value)
	{
		int dot = name.LastIndexOf('.');
		Type type = dot < 0 ? null : types.FirstOrDefault(t => t.Name == name.Substring(0, dot));
		FieldInfo field = type == null ? null : type.GetField(name.Substring(dot + 1), BindingFlags.Public | BindingFlags.Static);
		if (field == null)
			return false;
		if (value == null)
			Console.WriteLine(name + " = " + field.GetValue(null));
		else
		{
			try
			{
				field.SetValue(null, Convert.ChangeType(value, field.FieldType, CultureInfo.InvariantCulture));
			}
			catch (SystemException)
			{
				return false;
			}
		}
		return true;
	}
}
