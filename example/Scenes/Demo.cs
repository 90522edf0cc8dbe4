using UnityEngine;
using static Build;

public static partial class Scenes
{
	// The score screen: score_manager scores a finished game, posts it and lists the scores server's answers.
	static void Demo()
	{
		Add<score_manager>(Make("score_manager")).mySkin = Skin("StuntManiaSkin");
	}
}
