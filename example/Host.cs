// The host's part of the Unity player: registers the scene builders, starts in the boot scene and carries
// out typed commands, one a line, as a player would give them.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Host
{
	public static void Boot()
	{
		Engine.Reset();
		Scenes.RegisterAll();
		Engine.LoadLevelNow("boot");
	}

	public static void Frames(int n)
	{
		for (int i = 0; i < n && !Engine.quitRequested; i++) Engine.Frame();
	}

	static GameObject Named(string name)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Engine.output.WriteLine("no active object named " + name);
		return go;
	}

	// Carries out one command; false once the run has ended.
	public static bool Run(string line)
	{
		int hash = line.IndexOf('#');
		if (hash >= 0) line = line.Substring(0, hash);
		line = line.Trim();
		if (line.Length == 0) return !Engine.quitRequested;
		int space = line.IndexOf(' ');
		string verb = space < 0 ? line : line.Substring(0, space);
		string rest = space < 0 ? string.Empty : line.Substring(space + 1).Trim();
		GameObject go;
		switch (verb)
		{
			case "frames": Frames(int.Parse(rest, CultureInfo.InvariantCulture)); break;
			case "wait": Frames((int)Math.Round(float.Parse(rest, CultureInfo.InvariantCulture) / Time.frame)); break;
			case "click":
				if ((go = Named(rest)) != null) { go.SendMessage("OnMouseDown"); go.SendMessage("OnMouseUp"); }
				break;
			case "hover":
				if ((go = Named(rest)) != null) { go.SendMessage("OnMouseEnter"); go.SendMessage("OnMouseOver"); }
				break;
			case "leave":
				if ((go = Named(rest)) != null) go.SendMessage("OnMouseExit");
				break;
			case "button":
				{
					// "[Style] N" names the Nth button of a style; "\n" in a text stands for a line break.
					int close = rest.StartsWith("[") ? rest.IndexOf(']') : -1;
					string nth = close < 0 ? string.Empty : rest.Substring(close + 1).Trim();
					if (close < 0) GUI.Click(rest.Replace("\\n", "\n"));
					else GUI.Click(rest.Substring(0, close + 1), nth.Length == 0 ? 0 : int.Parse(nth, CultureInfo.InvariantCulture));
					break;
				}
			case "type":
			case "slider":
				{
					string[] p = rest.Split(new[] { ' ' }, 2);
					int index = int.Parse(p[0], CultureInfo.InvariantCulture);
					string value = p.Length > 1 ? p[1] : string.Empty;
					if (verb == "type") GUI.Type(index, value);
					else GUI.Slide(index, float.Parse(value, CultureInfo.InvariantCulture));
					break;
				}
			case "hold": Input.Hold(rest); break;
			case "release": Input.Release(rest); break;
			case "press": Input.Press(rest); break;
			case "axis":
				{
					int last = rest.LastIndexOf(' ');
					Input.SetAxis(rest.Substring(0, last), float.Parse(rest.Substring(last + 1), CultureInfo.InvariantCulture));
					break;
				}
			case "screen": Engine.output.Write(Screenshot.Text()); break;
			case "where":
				if ((go = Named(rest)) != null)
				{
					Rigidbody body = go.rigidbody;
					Engine.output.WriteLine(rest + " position " + go.transform.position + " rotation " + go.transform.eulerAngles
						+ " velocity " + (body != null ? body.velocity : Vector3.zero));
				}
				break;
			case "load": Application.LoadLevel(rest); Frames(1); break;
			case "quit": Application.Quit(); break;
			default: Engine.output.WriteLine("unknown command: " + verb); break;
		}
		return !Engine.quitRequested;
	}

	public static int Main()
	{
		Boot();
		string line;
		while ((line = Console.In.ReadLine()) != null)
			if (!Run(line)) break;
		return 0;
	}
}
