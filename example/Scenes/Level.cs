using UnityEngine;
using static Build;

public static partial class Scenes
{
	static void Level(int level, bool night) { }
}
