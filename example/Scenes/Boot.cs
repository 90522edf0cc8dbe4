using UnityEngine;
using static Build;

public static partial class Scenes
{
	// Where a run starts: the GameManager, kept across scenes, with its music source.
	static void BootScene()
	{
		GameObject manager = Make("GameManager");
		GameObject music = Make("music");
		Sound(music, "Track1", 120f, true);
		GameManager gm = Add<GameManager>(manager);
		gm.mySkin = Skin("StuntManiaSkin");
		gm.audioclip = music.transform;
		gm.Track1 = music.audio.clip;
		gm.Track2 = Clip("Track2", 120f);
		gm.Track3 = Clip("Track3", 120f);
		gm.Track4 = Clip("Track4", 120f);
	}
}
