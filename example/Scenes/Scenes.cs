// The scenes of the game, built in code: Unity's scene files and art are not here. Each builder makes the
// objects with the names, tags, layers, components and public fields the scripts look up.
using UnityEngine;

public static partial class Scenes
{
	public static void RegisterAll()
	{
		Engine.RegisterScene("boot", BootScene);
		Engine.RegisterScene("_Title", Title);
		Engine.RegisterScene("_Instructions", InstructionsScene);
		Engine.RegisterScene("_Quit", QuitScene);
		Engine.RegisterScene("_Demo", Demo);
		Engine.RegisterScene("_Register", Register);
		for (int level = 1; level <= 10; level++)
		{
			int n = level;
			Engine.RegisterScene("_Level" + n, () => Level(n, false));
			Engine.RegisterScene("_Level" + n + "_Night", () => Level(n, true));
		}
	}
}
