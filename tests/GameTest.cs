using System;
using System.IO;
using System.Reflection;
using OnePF;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test is a fresh install launched through the example's scenes, its output kept in log.</summary>
public abstract class GameTest
{
	protected readonly StringWriter log = new StringWriter();

	protected GameTest()
	{
		Console.SetOut(log);
		PlayerPrefs.DeleteAll();
		OpenIAB.purchasesSucceed = false;
		OpenIAB.owned.Clear();
		// A new process would start with no listeners on the manager's static events.
		foreach (var field in typeof(AdmofiAndroidManager).GetFields(BindingFlags.Static | BindingFlags.NonPublic))
			field.SetValue(null, null);
		Game.Start();
	}

	protected static void Do(params string[] lines)
	{
		foreach (var line in lines)
			Game.Do(line);
	}

	protected static T Get<T>(string name) where T : class => GameObject.Find(name)?.GetComponent<T>();

	protected static string Text(string name) => Get<UnityEngine.UI.Text>(name).text;
}
