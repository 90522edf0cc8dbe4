// What every test shares: a fresh run of the player from the boot scene, with its own PlayerPrefs file.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
	protected readonly StringWriter output = new StringWriter();
	readonly string prefs = Path.Combine(Path.GetTempPath(), "stuntmania-test-" + Guid.NewGuid().ToString("N"));

	protected GameTest()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefs);
		Engine.output = output;
		ResetStatics();
	}

	// The game keeps its state in GameManager's statics, as Unity does across scenes: a new run starts them anew.
	protected static void ResetStatics()
	{
		foreach (var field in Fresh) field.Key.SetValue(null, field.Value);
		SystemInfo.graphicsDeviceVendor = "Stand-in";
		SystemInfo.graphicsDeviceName = "Stand-in Graphics";
	}
	static readonly System.Collections.Generic.Dictionary<System.Reflection.FieldInfo, object> Fresh = typeof(GameManager)
		.GetFields(System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public)
		.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));

	protected void Boot(int frames = 60) { Host.Boot(); Host.Frames(frames); }
	protected void Run(params string[] commands) { foreach (string c in commands) Host.Run(c); }
	protected string Screen() { return Screenshot.Text(); }
	protected string Output() { return output.ToString(); }

	public void Dispose()
	{
		Engine.output = Console.Out;
		if (File.Exists(prefs)) File.Delete(prefs);
	}
}
