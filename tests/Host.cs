using System.IO;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the example host: a new launch with its own PlayerPrefs file, then input lines.</summary>
static class Host
{
	public static StringWriter Output;

	public static readonly string[] Shot = { "point scoop", "press", "wait", "release", "wait 20", "trigger scoop catapult_stop", "rest ball(Clone) 0 0 1", "wait 60" };

	/// <summary>Launches the game; a scene name then loads that scene as the game would.</summary>
	public static void Begin(string scene = null)
	{
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		Program.Start(Output = new StringWriter());
		if (scene != null) Engine.Load(Engine.SceneIndex(scene), true);
	}

	/// <summary>Launches the game into a level and runs its first frame.</summary>
	public static void Level(int n)
	{
		Begin(n.ToString());
		Feed("wait");
	}

	/// <summary>Feeds the lines and returns what they printed.</summary>
	public static string Feed(params string[] lines)
	{
		int start = Output.ToString().Length;
		Program.Feed(new StringReader(string.Join("\n", lines)), Output);
		return Output.ToString().Substring(start);
	}

	public static string Click(string target) => Feed("point " + target, "press", "wait", "release", "wait");

	public static GameObject Named(string name) => Program.Named(name);

	public static T Get<T>(string name) where T : Component => Program.Named(name).GetComponent<T>();
}
