using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The start: does the Unity player's part. It registers the scenes, starts scene 0 (or the scene
/// named on the command line) and runs the commands read from standard input, one a line.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		string seed = Environment.GetEnvironmentVariable("PLAYER_SEED");
		if (!string.IsNullOrEmpty(seed)) UnityEngine.Random.InitState(int.Parse(seed, CultureInfo.InvariantCulture));
		Scenes.Register();
		Host.Start(args.Length > 0 ? (object)args[0] : 0);
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null) {
			if (line.Trim() == "quit") break;
			Console.WriteLine("> " + line);
			Command(line);
		}
		PlayerPrefs.Save();
	}

	/// <summary>tap NAME, hold NAME SECONDS, wait SECONDS, key escape, show.</summary>
	public static void Command(string line)
	{
		string[] words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		GameObject target = null;
		if ((words[0] == "tap" || words[0] == "hold") && words.Length > 1) {
			target = Find(words[1]);
			if (target == null) { Console.WriteLine("[player] no active object " + words[1]); return; }
		}
		float seconds;
		bool timed = float.TryParse(words[words.Length - 1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
		if (words[0] == "tap" && target != null) {
			Host.PointerDown(target);
			Host.PointerUp(target);
			Host.Click(target);
			Host.Frame(1f / 60);
		} else if (words[0] == "hold" && words.Length == 3 && timed) {
			Host.PointerDown(target);
			Host.Run(seconds);
			Host.PointerUp(target);
			Host.Click(target);
		} else if (words[0] == "wait" && words.Length == 2 && timed) {
			Host.Run(seconds);
		} else if (words[0] == "key" && words.Length == 2 && words[1] == "escape") {
			Host.Press(KeyCode.Escape);
			Host.Frame(1f / 60);
		} else if (words[0] == "show") {
			Console.Write(Show());
		} else {
			Console.WriteLine("[player] commands: tap NAME, hold NAME SECONDS, wait SECONDS, key escape, show, quit");
		}
	}

	/// <summary>The active object named NAME, or whose path ends with the path A/B.</summary>
	public static GameObject Find(string name)
	{
		foreach (GameObject go in Host.ActiveObjects()) {
			string path = Host.PathOf(go);
			if (path == name || path.EndsWith("/" + name)) return go;
		}
		return null;
	}

	/// <summary>
	/// The screen: the scene's name, then each active object that shows something, with its path:
	/// texts, sprites (with the colour when not plain white), buttons, sliders, panels, the sizes that
	/// are set, and the local positions of list units.
	/// </summary>
	public static string Show()
	{
		HashSet<GameObject> groups = new HashSet<GameObject>();
		foreach (GameObject go in Host.ActiveObjects()) {
			CreateListParent list = go.GetComponent<CreateListParent>();
			OnlyCreateListParent only = go.GetComponent<OnlyCreateListParent>();
			if (list != null) groups.Add(list.list_group_obj);
			if (only != null) groups.Add(only.list_group_obj);
		}
		StringBuilder screen = new StringBuilder("scene " + SceneManager.GetActiveScene().name + "\n");
		foreach (GameObject go in Host.ActiveObjects()) {
			List<string> parts = new List<string>();
			Text text = go.GetComponent<Text>();
			Image image = go.GetComponent<Image>();
			Button button = go.GetComponent<Button>();
			Slider slider = go.GetComponent<Slider>();
			if (text != null) parts.Add("\"" + text.text + "\"");
			if (image != null) {
				Color c = image.color;
				parts.Add("image " + (image.sprite == null ? "none" : image.sprite.name) + (c.r == 1 && c.g == 1 && c.b == 1 && c.a == 1 ? "" : " " + c));
			}
			if (button != null) parts.Add("button " + (button.interactable ? "on" : "off"));
			if (slider != null) parts.Add("slider " + slider.normalizedValue.ToString("0.00", CultureInfo.InvariantCulture));
			Transform parent = go.transform.parent;
			RectTransform rt = go.transform as RectTransform;
			if (parent != null && (groups.Contains(parent.gameObject) || (parent.parent != null && groups.Contains(parent.parent.gameObject) && parent.name == "page_obj")))
				parts.Add("at (" + Num(go.transform.localPosition.x) + ", " + Num(go.transform.localPosition.y) + ")");
			if (rt != null && (rt.sizeDelta.x != 0 || rt.sizeDelta.y != 0)) parts.Add("size " + Num(rt.sizeDelta.x) + " x " + Num(rt.sizeDelta.y));
			if (parts.Count == 0 && go.name.EndsWith("Panel")) parts.Add("panel");
			if (parts.Count > 0) screen.Append("  " + Host.PathOf(go) + ": " + string.Join(", ", parts) + "\n");
		}
		return screen.ToString();
	}

	static string Num(float f) { return Math.Round(f, 2).ToString(CultureInfo.InvariantCulture); }
}
