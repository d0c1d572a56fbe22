// The host's typed commands: what a player does with the controls, and what he sees.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public partial class GameScene
{
	/// <summary>
	/// Units per second. Walk moves WalkSpeed * Time.deltaTime each frame, so a 0.02 s frame moves
	/// the ranger 0.08.
	/// </summary>
	public const float WalkSpeed = 4f;
	const string Help = "commands: frames N | press ACTION | hold ACTION | release ACTION | axis ACTION VALUE | key NAME | stick AXIS VALUE | gyro X Y Z | click Class.Method [ARG] | send MESSAGE [N | X Y Z] | walk X Z | aim X Y Z | screen | look | quit";

	/// <summary>
	/// Looked up again on every use from MainLoop's playerId. Get throws KeyNotFoundException when
	/// no MainLoop script exists.
	/// </summary>
	public Rewired.Player Player { get { return Rewired.ReInput.players.GetPlayer(Get<MainLoop>().playerId); } }

	public void Frames(int n) { Engine.Run(n); }

	// One typed line; false when the player quits.
	public bool Command(string line)
	{
		// Empty entries are dropped, so repeated spaces or tabs give no empty words. A blank line
		// does nothing and keeps the session going.
		string[] words = line.Trim().Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		try
		{
			// A missing argument indexes past the end of words, and the IndexOutOfRangeException
			// is reported below. So "frames" alone prints "cannot do 'frames': ..." and the
			// session continues.
			switch (words[0])
			{
				case "quit": return false;
				case "help": Console.WriteLine(Help); break;
				case "frames": Frames(int.Parse(words[1])); break;
				case "press": Player.Press(words[1]); Frames(1); break;
				case "hold": Player.Hold(words[1]); Frames(1); break;
				case "release": Player.Release(words[1]); Frames(1); break;
				// axis, stick and gyro only set a value and run no frame. The game reads that
				// value when a later command runs frames.
				case "axis": Player.SetAxis(words[1], Number(words[2])); break;
				case "key": Input.PressKey(Key(words[1])); Frames(1); break;
				case "stick": ETCInput.SetAxis(words[1], Number(words[2])); break;
				case "gyro": Input.gyro.rotationRateUnbiased = new Vector3(Number(words[1]), Number(words[2]), Number(words[3])); break;
				case "click": Click(words[1], words.Length > 2 ? words[2] : null); break;
				// The words after the message are joined again with single spaces, so "send
				// Explosion 1 2 3" hands Send the text "1 2 3".
				case "send": Send(words[1], words.Length > 2 ? string.Join(" ", words, 2, words.Length - 2) : null); break;
				// Only X and Z come from the command; the ranger keeps his current height.
				case "walk": Walk(new Vector3(Number(words[1]), RangerObj.transform.position.y, Number(words[2]))); break;
				case "aim": Aim(new Vector3(Number(words[1]), Number(words[2]), Number(words[3]))); break;
				case "screen": Console.Write(Screen()); break;
				case "look": Console.Write(Look()); break;
				default: Console.WriteLine("unknown command '" + words[0] + "'; " + Help); break;
			}
		}
		catch (Exception e) when (e is IndexOutOfRangeException || e is FormatException || e is ArgumentException || e is KeyNotFoundException || e is InvalidCastException)
		{
			Console.WriteLine("cannot do '" + line.Trim() + "': " + e.Message);
		}
		return true;
	}

	/// <summary>
	/// The invariant culture keeps '.' as the decimal point whatever the machine's locale, so "1.5"
	/// is always 1.5.
	/// </summary>
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	static KeyCode Key(string name)
	{
		KeyCode key;
		// Text starting with a digit skips the enum parse, which would accept numeric text as a
		// raw KeyCode value. Other names match case-insensitively, so "space" gives KeyCode.Space.
		if (!char.IsDigit(name[0]) && Enum.TryParse(name, true, out key)) return key;
		// A single digit means a number-row key: "3" gives Alpha0 + 3, which is Alpha3. A longer
		// digit string such as "12" falls through to the exception.
		if (name.Length == 1 && char.IsDigit(name[0])) return KeyCode.Alpha0 + (name[0] - '0');
		throw new ArgumentException("unknown key " + name);
	}

	// A UI handler as the scene's widget would call it: Class.Method on the scene's instance, with an optional argument.
	public void Click(string target, string argument = null)
	{
		// The class is the text before the first dot and the method is the rest, so "A.B" looks
		// for script type A and method B.
		int dot = target.IndexOf('.');
		if (dot < 0) throw new ArgumentException("click takes Class.Method");
		MonoBehaviour script = null;
		foreach (KeyValuePair<Type, MonoBehaviour> pair in Scripts)
		{
			// Types match by short name only. If two script types share that name, the last one
			// enumerated is used.
			if (pair.Key.Name == target.Substring(0, dot)) script = pair.Value;
		}
		if (script == null) throw new ArgumentException("no script " + target.Substring(0, dot));
		string name = target.Substring(dot + 1);
		foreach (MethodInfo method in script.GetType().GetMethods(BindingFlags.Public | BindingFlags.Instance))
		{
			ParameterInfo[] parameters = method.GetParameters();
			// The first public instance method with that name and a fitting parameter count is
			// called: none without an argument, one with. Any other overloads are skipped.
			if (method.Name != name || parameters.Length != (argument == null ? 0 : 1)) continue;
			// The argument text is converted to the parameter's type, so "2" becomes int 2. Text
			// that cannot convert throws, and Command reports it.
			object[] values = argument == null ? new object[0] : new[] { Convert.ChangeType(argument, parameters[0].ParameterType, CultureInfo.InvariantCulture) };
			try
			{
				method.Invoke(script, values);
			}
			catch (TargetInvocationException e)
			{
				// An exception thrown by the handler itself is unwrapped, kept in Engine.Errors
				// and logged. The frame below still runs and the session goes on.
				Engine.Errors.Add(e.InnerException);
				Debug.Log("Exception: " + e.InnerException);
			}
			Frames(1);
			return;
		}
		throw new ArgumentException("no method " + target);
	}

	public void Send(string message, string argument = null)
	{
		GameObject animals = Get<MainLoop>().AnimalsObj;
		// DontRequireReceiver lets a message pass without error when no script on AnimalsObj or
		// its children handles it.
		if (argument == null) animals.BroadcastMessage(message, SendMessageOptions.DontRequireReceiver);
		else
		{
			// A whole number (UpdateOn, CanyonOn, MakePause), a point (Explosion) or a number.
			string[] parts = argument.Split(' ');
			int whole;
			// Three parts make a Vector3; otherwise a whole number is tried first. So "5" arrives
			// as int 5, "0.5" as float 0.5, and "1 2" throws FormatException in Number.
			object value = parts.Length == 3 ? new Vector3(Number(parts[0]), Number(parts[1]), Number(parts[2])) : int.TryParse(argument, out whole) ? whole : (object)Number(argument);
			animals.BroadcastMessage(message, value, SendMessageOptions.DontRequireReceiver);
		}
		Frames(1);
	}

	// Walks the ranger to a point at walking speed, a frame at a time.
	public void Walk(Vector3 target)
	{
		Transform ranger = RangerObj.transform;
		// The walk stops after at most 30 * 600 = 18000 frames, or earlier once the ranger is
		// within 0.01 of the target.
		for (int frame = 0; frame < 30 * 600 && Vector3.Distance(ranger.position, target) > 0.01f; frame++)
		{
			Vector3 way = target - ranger.position;
			float step = WalkSpeed * Time.deltaTime;
			// A way longer than one step is cut to one step. A shorter way puts the ranger exactly
			// on the target for one last frame.
			if (way.magnitude > step) way = way.normalized * step;
			else
			{
				ranger.position = target;
				Frames(1);
				break;
			}
			ranger.rotation = Quaternion.LookRotation(new Vector3(way.x, 0f, way.z));
			ranger.position = ranger.position + way;
			// Kept before the frame runs, so a move the game makes during that frame can be told
			// apart from his own step.
			Vector3 placed = ranger.position;
			Frames(1);
			// The game took him elsewhere (into the jeep, onto the zip line): the walk ends.
			if (Mathf.Abs(ranger.position.x - placed.x) + Mathf.Abs(ranger.position.z - placed.z) > 0.01f) break;
		}
	}

	// Turns the ranger and the camera to aim at a point.
	public void Aim(Vector3 point)
	{
		Transform ranger = RangerObj.transform;
		Vector3 flat = new Vector3(point.x - ranger.position.x, 0f, point.z - ranger.position.z);
		// A point straight above or below gives a zero flat direction, and the rotation is then
		// left as it was.
		if (flat.magnitude > 0f) ranger.rotation = Quaternion.LookRotation(flat);
		// The camera settles behind him first.
		Frames(1);
		Camera camera = Camera.main;
		if (camera != null) camera.transform.LookAt(point);
		Frames(1);
	}

	// What the player sees on the screen: the active UI texts and the GUI objects shown.
	public string Screen()
	{
		StringBuilder text = new StringBuilder();
		foreach (GameObject obj in Engine.Objects)
		{
			if (!obj.activeInHierarchy) continue;
			Text label = obj.GetComponent<Text>();
			// A non-empty Text is reported with its text. Otherwise the object is listed only when
			// its name matches ScreenNames.
			if (label != null && label.text != "") text.Append("text ").Append(obj.name).Append(": ").Append(label.text).Append('\n');
			else if (Shown(obj.name)) text.Append("shown ").Append(obj.name).Append('\n');
		}
		return text.ToString();
	}

	static readonly string[] ScreenNames = { "GUIObj", "Screen", "Continue", "AdBanner", "Menu UI", "HelpObj" };

	static bool Shown(string name)
	{
		foreach (string part in ScreenNames)
		{
			// Names are matched as substrings, but a name ending in " tween" is never listed, even
			// when it contains a screen name.
			if (name.Contains(part) && !name.EndsWith(" tween")) return true;
		}
		return false;
	}

	// What the camera sees: active bodies near the ranger, with their distance and playing clip.
	public string Look()
	{
		StringBuilder text = new StringBuilder();
		Vector3 from = RangerObj.transform.position;
		text.Append("ranger at ").Append(from).Append('\n');
		foreach (GameObject obj in Engine.Objects)
		{
			// Only active objects with a Rigidbody are listed, and the distance check below keeps
			// just those within 300 of the ranger.
			if (!obj.activeInHierarchy || obj.GetComponent<Rigidbody>() == null) continue;
			float distance = Vector3.Distance(from, obj.transform.position);
			if (distance > 300f) continue;
			// The distance is printed with one decimal in the invariant culture, so 12.34 prints
			// as "12.3 m".
			text.Append(obj.name).Append(" at ").Append(distance.ToString("0.0", CultureInfo.InvariantCulture)).Append(" m");
			Animation animation = null;
			// The search runs from the object up through its parents and stops at the nearest
			// Animation it finds.
			for (Transform t = obj.transform; t != null && animation == null; t = t.parent) animation = t.GetComponent<Animation>();
			if (animation != null)
			{
				foreach (AnimationState state in animation)
				{
					if (animation.IsPlaying(state.name)) text.Append(", playing ").Append(state.name);
				}
			}
			text.Append('\n');
		}
		return text.ToString();
	}
}
