// The console host: it does the engine's part (the scenes of Scenes.cs, frames, input) and plays the game from commands read one a line.
using System;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

public static class Program
{
	const string Help = "commands: press LABEL | press #N | mouse OBJECT [FRAMES] | touch OBJECT [FRAMES] | key KEY [FRAMES] | tilt X Y Z | put OBJECT X Y Z | wait FRAMES | load SCENE | show OBJECT";

	static void Main()
	{
		Console.WriteLine(Help);
		Console.WriteLine(Start());
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			Console.WriteLine(Execute(line));
		}
	}

	/// <summary>
	/// Registers the scenes, loads START and runs its first frame.
	/// </summary>
	public static string Start()
	{
		Scenes.Register();
		Application.LoadLevel("START");
		return Execute("wait 1");
	}

	/// <summary>
	/// Runs one command and returns what the game shows after it, with the log lines it wrote.
	/// </summary>
	public static string Execute(string line)
	{
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		string answer;
		try
		{
			answer = Perform(line.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
		}
		finally
		{
			Console.SetOut(console);
		}
		return (answer == null ? string.Empty : answer + "\n") + Report(log.ToString());
	}

	static string Perform(string[] words)
	{
		if (words.Length < 2)
		{
			return Help;
		}
		int frames = 1;
		bool counted = words.Length > 2 && int.TryParse(words[words.Length - 1], out frames);
		frames = counted ? frames : 1;
		string name = string.Join(" ", words.Skip(1).Take(words.Length - (counted ? 2 : 1)));
		switch (words[0])
		{
			case "press":
				return Press(string.Join(" ", words.Skip(1)));
			case "mouse":
				return Hold(name, frames, false);
			case "touch":
				return Hold(name, frames, true);
			case "key":
				KeyCode key;
				if (!Enum.TryParse(name, true, out key))
				{
					return "no key " + name;
				}
				Host.Key(key, true);
				Host.Run(frames);
				Host.Key(key, false);
				Host.Run(1);
				return null;
			case "tilt":
				Host.Tilt(Numbers(words, 1));
				Host.Run(1);
				return null;
			case "put":
				string placed = string.Join(" ", words.Skip(1).Take(words.Length - 4));
				GameObject target = GameObject.Find(placed);
				if (target == null)
				{
					return "no object " + placed;
				}
				target.transform.position = Numbers(words, words.Length - 3);
				Host.Run(1);
				return null;
			case "wait":
				Host.Run(int.Parse(words[1]));
				return null;
			case "load":
				Application.LoadLevel(words[1]);
				Host.Run(1);
				return string.Equals(Application.loadedLevelName, words[1], StringComparison.OrdinalIgnoreCase) ? null : "no scene " + words[1];
			case "show":
				string shown = string.Join(" ", words.Skip(1));
				GameObject found = GameObject.Find(shown);
				return found == null ? "no object " + shown : shown + " at " + found.transform.position + ", up " + found.transform.up;
		}
		return Help;
	}

	static Vector3 Numbers(string[] words, int first)
	{
		return new Vector3(float.Parse(words[first]), float.Parse(words[first + 1]), float.Parse(words[first + 2]));
	}

	/// <summary>
	/// Clicks a button drawn in the last frame, found by its label or by #N, its number in the list.
	/// </summary>
	static string Press(string label)
	{
		int number;
		Rect? found = null;
		for (int i = 0; i < Host.Buttons.Count; i++)
		{
			bool byNumber = label.StartsWith("#") && int.TryParse(label.Substring(1), out number) && number == i + 1;
			if (found == null && (byNumber || Host.Buttons[i].Value == label))
			{
				found = Host.Buttons[i].Key;
			}
		}
		if (found == null)
		{
			return "no button " + label;
		}
		Rect r = found.Value;
		Vector3 point = new Vector3(r.x + r.width / 2, Screen.height - r.y - r.height / 2, 0);
		Host.Mouse(point, true);
		Host.Run(1);
		Host.Mouse(point, false);
		Host.Run(1);
		return null;
	}

	/// <summary>
	/// Holds the mouse or a finger on the object for that many frames, then lifts it for one frame.
	/// </summary>
	static string Hold(string name, int frames, bool touch)
	{
		GameObject target = GameObject.Find(name);
		if (target == null)
		{
			return "no object " + name;
		}
		// Found again each frame: a scene load on the way ends the hold.
		for (int i = 0; i < frames && target != null; i++, target = GameObject.Find(name))
		{
			Vector3 point = ScreenPoint(target);
			if (touch)
			{
				Host.Touch(point);
			}
			else
			{
				Host.Mouse(point, true);
			}
			Host.Run(1);
		}
		Host.Touch(null);
		Host.Mouse(Input.mousePosition, false);
		Host.Run(1);
		return null;
	}

	/// <summary>
	/// Where a tap lands on the object: its box as the camera sees it, else the middle of its picture.
	/// </summary>
	static Vector3 ScreenPoint(GameObject target)
	{
		Collider box = target.GetComponent<Collider>();
		GUITexture picture = target.guiTexture;
		if ((box == null || Camera.main == null) && picture != null)
		{
			Rect r = picture.GetScreenRect();
			return new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
		}
		return Camera.main.WorldToScreenPoint(target.transform.position + (box == null ? Vector3.zero : box.center));
	}

	static string Report(string log)
	{
		StringBuilder text = new StringBuilder("scene: " + Application.loadedLevelName + "\nbuttons:");
		for (int i = 0; i < Host.Buttons.Count; i++)
		{
			text.Append(" [" + (i + 1) + "] " + (Host.Buttons[i].Value == string.Empty ? "(no label, at " + Host.Buttons[i].Key.x + "," + Host.Buttons[i].Key.y + ")" : Host.Buttons[i].Value));
		}
		text.Append("\ntexts: " + string.Join(" | ", UnityEngine.Object.FindObjectsOfType<GUIText>().Where(t => t.enabled && t.color.a > 0 && t.text != string.Empty).Select(t => t.text)));
		text.Append("\ntextures: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<GUITexture>().Where(t => t.enabled && t.color.a > 0).Select(t => t.name)));
		foreach (string line in log.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
		{
			text.Append("\nlog: " + line.TrimEnd());
		}
		return text.ToString();
	}
}
