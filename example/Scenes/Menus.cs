using System.Reflection;
using UnityEngine;
using static Build;

public static partial class Scenes
{
	// The instructions: one GUI script with its skin and pictures (named like its fields).
	static void InstructionsScene()
	{
		instructionsGUI gui = Add<instructionsGUI>(Make("instructionsGUI"));
		gui.mySkin = Skin("StuntManiaSkin");
		foreach (FieldInfo f in typeof(instructionsGUI).GetFields())
			if (f.FieldType == typeof(Texture2D)) f.SetValue(gui, Tex(f.Name));
	}

	// The quit screen: the quit button that fades out and ends the run, and the demo's advert buttons.
	static void QuitScene()
	{
		Add<quit>(Button("quit")).mySkin = Skin("StuntManiaSkin");
		Add<demo>(Make("demo")).mySkin = Skin("StuntManiaSkin");
	}
}
