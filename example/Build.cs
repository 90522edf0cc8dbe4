// Helpers the scene builders share: objects with their components, and named placeholders for art and sound.
using System;
using UnityEngine;

public static class Build
{
	// A child starts at its parent's place.
	public static GameObject Make(string name, Transform parent = null, params Type[] components)
	{
		GameObject go = new GameObject(name, components);
		if (parent == null) return go;
		go.transform.parent = parent;
		go.transform.localPosition = Vector3.zero;
		go.transform.localRotation = Quaternion.identity;
		return go;
	}
	public static GameObject At(GameObject go, float x, float y, float z) { go.transform.localPosition = new Vector3(x, y, z); return go; }
	public static T Add<T>(GameObject go) where T : Component { return go.AddComponent<T>(); }
	public static Texture2D Tex(string name) { return new Texture2D(name); }
	public static AudioClip Clip(string name, float seconds = 2f) { return new AudioClip(name, seconds); }
	public static GUISkin Skin(string name) { return new GUISkin { name = name }; }

	// A GUITexture button with its placeholder texture.
	public static GameObject Button(string name, Transform parent = null, float x = 0, float y = 0)
	{
		GameObject go = At(Make(name, parent), x, y, 0);
		Add<GUITexture>(go).texture = Tex(name);
		return go;
	}
	public static AudioSource Sound(GameObject go, string clip, float seconds = 2f, bool loop = false)
	{
		AudioSource a = Add<AudioSource>(go);
		a.clip = Clip(clip, seconds);
		a.loop = loop;
		return a;
	}
	public static GameObject Prefab(string name, params Type[] components)
	{
		return Engine.MakePrefab(Make(name, null, components));
	}
}
