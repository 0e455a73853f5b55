using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// the engine's state is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// each test starts on a clean device, loads its scene as the example does and reads what it printed
public abstract class Scene
{
	StringWriter output;

	protected Scene()
	{
		// Prefs and paid purchases are static, so each test wipes both.
		PlayerPrefs.DeleteAll();
		GoogleIAB.paidByTest.Clear();
	}

	protected void Load(string scene, params Type[] scripts)
	{
		// A new writer per load, so Printed holds only what the latest scene printed.
		output = new StringWriter();
		Console.SetOut(output);
		PlayerLoop.LoadScene(scene, scripts);
	}

	protected string Printed
	{
		get { return output.ToString(); }
	}

	protected static GameObject Object(string name)
	{
		return PlayerLoop.objects.First(o => o.name == name);
	}

	protected static T Script<T>()
	{
		return PlayerLoop.scripts.OfType<T>().First();
	}

	protected static void Tap(string name)
	{
		// Fails the test when no object of that name can be tapped.
		Assert.True(PlayerLoop.Tap(name), "nothing to tap named " + name);
	}

	protected static string[] Labels()
	{
		return PlayerLoop.drawn.Select(d => d.text.Trim()).ToArray();
	}
}
