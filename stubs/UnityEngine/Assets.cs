// Stand-in for the parts of the Unity engine that draw or sound: textures, materials, shaders, renderers,
// lights, cameras, particles, trails, animation, audio, GL and Gizmos, and the Standard Assets image effect
// MotionBlur. Nothing is drawn or heard; each keeps the state the game's scripts set and read.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object
	{
		public Texture() { }
		public Texture(string name) { this.name = name; }
	}
	public class Texture2D : Texture { public Texture2D(string name) : base(name) { } }
	public class Cubemap : Texture { public Cubemap(string name) : base(name) { } }
	public class RenderTexture : Texture { public RenderTexture(string name) : base(name) { } }

	public class Shader : Object
	{
		public static Shader Find(string name) { return new Shader { name = name }; }
	}

	public class Material : Object
	{
		public Shader shader = new Shader();
		public Color color = Color.white;
		public Dictionary<string, Texture> textures = new Dictionary<string, Texture>();
		public Material(string name) { this.name = name; }
		public void SetTexture(string property, Texture texture) { textures[property] = texture; }
		public Texture GetTexture(string property) { Texture t; return textures.TryGetValue(property, out t) ? t : null; }
		public bool SetPass(int pass) { return true; }
	}

	public class Renderer : Component
	{
		public bool enabled = true, castShadows = true, receiveShadows = true;
		public Material[] materials = new Material[0];
		public Material material
		{
			get { return materials.Length > 0 ? materials[0] : null; }
			set { if (materials.Length == 0) materials = new Material[1]; materials[0] = value; }
		}
		public Material sharedMaterial { get { return material; } set { material = value; } }
	}
	public class MeshRenderer : Renderer { }

	public class TrailRenderer : Renderer { public float time; }

	public enum LightShadows { None, Hard, Soft }
	public enum LightRenderMode { Auto, ForcePixel, ForceVertex }

	public class Light : Behaviour
	{
		public float intensity = 1f, range = 10f;
		public Color color = Color.white;
		public LightShadows shadows;
		public LightRenderMode renderMode;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		public RenderTexture targetTexture;
		public static Camera main
		{
			get
			{
				foreach (GameObject go in Engine.objects)
					if (go.active && go.tag == "MainCamera" && go.camera != null && go.camera.enabled) return go.camera;
				return null;
			}
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class GL
	{
		public const int QUADS = 7;
		public static void PushMatrix() { }
		public static void PopMatrix() { }
		public static void LoadOrtho() { }
		public static void Begin(int mode) { }
		public static void End() { }
		public static void TexCoord2(float x, float y) { }
		public static void Vertex3(float x, float y, float z) { }
	}

	public static class Gizmos
	{
		public static void DrawIcon(Vector3 center, string name) { }
	}

	// Plays a clip for its length; the scene names the clip and its length.
	public class Animation : Behaviour
	{
		public float length = 1f;
		float endsAt = -1f;
		public bool isPlaying { get { return Time.time < endsAt; } }
		public bool Play() { endsAt = Time.time + length; return true; }
	}

	// Particles are counted, not drawn: while emitting, the count rises by the emission rate each second, and
	// each lives `energy` seconds; a one-shot emitter emits its burst once.
	public class ParticleEmitter : Component, ICloneState
	{
		public bool emit = true, oneShot;
		public float minSize = 0.1f, maxSize = 0.1f, minEmission = 50f, maxEmission = 50f, energy = 1f;
		public Vector3 localVelocity, worldVelocity;
		List<KeyValuePair<float, float>> batches = new List<KeyValuePair<float, float>>();
		int lastFrame = -1;
		public int particleCount
		{
			get
			{
				Advance();
				float n = 0;
				foreach (KeyValuePair<float, float> b in batches) n += b.Key;
				return (int)n;
			}
		}
		void ICloneState.AfterClone() { batches = new List<KeyValuePair<float, float>>(); lastFrame = -1; }
		void Advance()
		{
			if (lastFrame == Engine.frameCount) return;
			int frames = lastFrame < 0 ? 1 : Engine.frameCount - lastFrame;
			lastFrame = Engine.frameCount;
			batches.RemoveAll(b => b.Value <= Time.time);
			if (!emit) return;
			if (oneShot) { batches.Add(new KeyValuePair<float, float>(maxEmission, Time.time + energy)); emit = false; }
			else batches.Add(new KeyValuePair<float, float>(maxEmission * Time.frame * frames, Time.time + energy));
		}
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public bool loop, playOnAwake;
		float endsAt = -1f;
		public bool isPlaying { get { return endsAt > Time.realtimeSinceStartup; } }
		public void Play() { endsAt = clip == null ? -1f : loop ? float.MaxValue : Time.realtimeSinceStartup + clip.length / Math.Max(pitch, 0.01f); }
		public void Stop() { endsAt = -1f; }
		public void PlayOneShot(AudioClip c) { }
	}

	public static class AudioListener
	{
		public static float volume = 1f;
	}

	// Stand-in for Unity's Standard Assets image effect MotionBlur: it keeps the blur amount the game sets.
	public class MotionBlur : MonoBehaviour
	{
		public float blurAmount = 0.8f;
	}
}
