// Replacement for the iTween plug-in, written from its callers in src/: Hash, MoveTo, MoveFrom and FadeTo in scaled time. Every easetype is accepted and runs linear.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// One runner on each object that has tweens. A new tween ends the earlier one of its kind on that object.
/// </summary>
public class iTween : MonoBehaviour
{
	class Tween
	{
		public bool fade, begun;
		public Hashtable args;
		public float elapsed, alphaFrom;
		public Vector3 from, to;
	}

	private readonly List<Tween> tweens = new List<Tween>();

	public static Hashtable Hash(params object[] args)
	{
		Hashtable table = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
		{
			table[args[i]] = args[i + 1];
		}
		return table;
	}

	/// <summary>
	/// Moves the given x, y or z of the world position to those values over "time" seconds after "delay" seconds.
	/// </summary>
	public static void MoveTo(GameObject target, Hashtable args)
	{
		Launch(target, args, false);
	}

	/// <summary>
	/// Puts the object at the given values at once and moves it back to where it was.
	/// </summary>
	public static void MoveFrom(GameObject target, Hashtable args)
	{
		Vector3 back = target.transform.position;
		target.transform.position = Place(back, args);
		Hashtable home = (Hashtable)args.Clone();
		home["x"] = back.x;
		home["y"] = back.y;
		home["z"] = back.z;
		Launch(target, home, false);
	}

	/// <summary>
	/// Takes the alpha of the object's GUITexture, else its GUIText, to "alpha".
	/// </summary>
	public static void FadeTo(GameObject target, Hashtable args)
	{
		Launch(target, args, true);
	}

	static void Launch(GameObject target, Hashtable args, bool fade)
	{
		iTween runner = target.GetComponent<iTween>() ?? target.AddComponent<iTween>();
		runner.tweens.RemoveAll(t => t.fade == fade);
		runner.tweens.Add(new Tween { fade = fade, args = args });
	}

	static float Number(Hashtable args, string key, float otherwise)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : otherwise;
	}

	static Vector3 Place(Vector3 position, Hashtable args)
	{
		return new Vector3(Number(args, "x", position.x), Number(args, "y", position.y), Number(args, "z", position.z));
	}

	float Alpha
	{
		get { return guiTexture != null ? guiTexture.color.a : GetComponent<GUIText>().color.a; }
		set
		{
			if (guiTexture != null)
			{
				guiTexture.color = new Color(guiTexture.color.r, guiTexture.color.g, guiTexture.color.b, value);
			}
			else
			{
				GUIText text = GetComponent<GUIText>();
				text.color = new Color(text.color.r, text.color.g, text.color.b, value);
			}
		}
	}

	void Update()
	{
		foreach (Tween t in tweens.ToArray())
		{
			t.elapsed += Time.deltaTime;
			float delay = Number(t.args, "delay", 0), time = Number(t.args, "time", 1);
			if (t.elapsed < delay)
			{
				continue;
			}
			if (!t.begun)
			{
				t.begun = true;
				t.from = transform.position;
				t.to = Place(t.from, t.args);
				t.alphaFrom = t.fade ? Alpha : 0;
			}
			// A time of 0 ends at once; the last step lands exactly on the target.
			float k = time <= 0 ? 1 : Math.Min(1, (t.elapsed - delay) / time);
			if (t.fade)
			{
				Alpha = k >= 1 ? Number(t.args, "alpha", 0) : t.alphaFrom + (Number(t.args, "alpha", 0) - t.alphaFrom) * k;
			}
			else
			{
				transform.position = k >= 1 ? t.to : Vector3.Lerp(t.from, t.to, k);
			}
			if (k >= 1)
			{
				tweens.Remove(t);
			}
		}
	}
}
