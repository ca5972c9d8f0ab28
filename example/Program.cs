// The engine host's part: registers the scenes, loads the first, and runs frames from input lines, printing
// what the screen would show. See shared/design.md and README.md for the input lines.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0) PlayerPrefs.path = args[0];
		Run(Console.In, Console.Out);
	}

	/// <summary>Starts the game afresh and feeds it one host event a line.</summary>
	public static void Run(TextReader input, TextWriter output)
	{
		Start(output);
		Feed(input, output);
	}

	/// <summary>A new launch: every scene registered and the first loaded.</summary>
	public static void Start(TextWriter output)
	{
		Engine.Reset();
		Debug.Out = output;
		Scenes.Register();
		Engine.Load(0, false);
	}

	/// <summary>Runs the host events, one a line, until the input or the game ends.</summary>
	public static void Feed(TextReader input, TextWriter output)
	{
		string line;
		while (!Engine.quit && (line = input.ReadLine()) != null)
		{
			string[] w = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (w.Length == 0 || w[0].StartsWith("#")) continue;
			if (!Event(w, output)) output.WriteLine("? " + line);
		}
	}

	static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

	/// <summary>The newest scene object of that name.</summary>
	public static GameObject Named(string name) => Engine.Objects.LastOrDefault(o => o.name == name);

	static bool Event(string[] w, TextWriter output)
	{
		int button = 0;
		if ((w[0] == "press" || w[0] == "release") && w.Length > 1 && !int.TryParse(w[1], out button)) return false;
		switch (w[0])
		{
			case "wait":
				for (int i = w.Length > 1 ? int.Parse(w[1]) : 1; i > 0 && !Engine.quit; i--) Engine.Step();
				output.WriteLine(Status());
				return true;
			case "point" when w.Length == 3:
				Input.mousePosition = new Vector3(F(w[1]), F(w[2]), 0);
				return true;
			case "point" when w.Length == 2 && Named(w[1]) != null && Engine.MainCamera != null:
				Input.mousePosition = Engine.MainCamera.WorldToScreenPoint(Named(w[1]).transform.position);
				return true;
			case "press":
			case "release":
				Input.SetButton(button, w[0] == "press");
				return true;
			case "axis" when w.Length == 2:
				Input.mouseX = F(w[1]);
				return true;
			case "key" when w.Length == 2:
				Input.PressKey(w[1]);
				return true;
			case "hit" when w.Length == 3 && Named(w[1]) != null && Named(w[2]) != null:
			case "trigger" when w.Length == 3 && Named(w[1]) != null && Named(w[2]) != null:
				GameObject a = Named(w[1]), c = Named(w[2]);
				Vector3 pa = a.transform.position, pc = c.transform.position, point = (pa + pc) / 2;
				bool hit = w[0] == "hit";
				Engine.Send(a, hit ? "OnCollisionEnter" : "OnTriggerEnter", hit ? new Collision(c, point, (pa - pc).normalized) : (object)c.collider);
				Engine.Send(c, hit ? "OnCollisionEnter" : "OnTriggerEnter", hit ? new Collision(a, point, (pc - pa).normalized) : (object)a.collider);
				if (hit) foreach (var b in new[] { a.rigidbody, c.rigidbody }) b?.WakeUp();
				return true;
			case "rest" when w.Length == 5 && Named(w[1]) != null:
				GameObject body = Named(w[1]);
				body.transform.position = new Vector3(F(w[2]), F(w[3]), F(w[4]));
				body.rigidbody?.Sleep();
				return true;
			case "show" when w.Length == 2:
				output.WriteLine(Show(w[1]));
				return true;
		}
		return false;
	}

	/// <summary>What a player would see of one object.</summary>
	public static string Show(string name)
	{
		GameObject o = Named(name);
		if (o == null) return name + ": gone";
		string text = name + ": at " + o.transform.position + " angles " + o.transform.rotation.eulerAngles;
		if (o.renderer != null) text += " material " + o.renderer.material?.name + (o.renderer.enabled ? "" : " hidden");
		if (o.animation != null) text += " clip " + o.animation.playing;
		return text;
	}

	/// <summary>The scene, the camera's position, what GUI drew and each text mesh's text.</summary>
	public static string Status()
	{
		Camera cam = Engine.MainCamera;
		return "[" + Engine.SceneName + "] cam " + (cam != null ? cam.transform.position.ToString() : "none")
			+ " | gui: " + string.Join(", ", GUI.drawn)
			+ " | text: " + string.Join(" ", Engine.Objects.Where(o => o.GetComponent<TextMesh>() != null).Select(o => o.name + "=" + o.GetComponent<TextMesh>().text));
	}
}
