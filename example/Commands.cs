// The example's console: one command a line, as README.md lists them. Tests drive the same commands.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Facebook.Unity.Example;

/// <summary>
/// Commands are matched exactly and case-sensitively on their first word. An unknown word is
/// reported to the output. A missing object, an unparsable number or key, or a scene with no router
/// throws to the caller.
/// </summary>
public static class Commands
{
	/// <summary>Runs one command; returns false on "quit".</summary>
	public static bool Run(string line, TextWriter output = null)
	{
		output ??= TextWriter.Null;
		// The split gives at most two parts, the word and the untouched rest, so "type hello
		// world" passes "hello world"; a blank line yields no words and counts as success.
		string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		string rest = words.Length > 1 ? words[1] : "";
		switch (words[0])
		{
			case "quit": return false;
			// Invariant culture makes "0.5" parse the same on any machine locale.
			case "wait": Host.Run(float.Parse(rest, CultureInfo.InvariantCulture)); break;
			case "click": Click(rest, output); break;
			case "send": Send(rest.Split(' ')); break;
			case "down": Host.PointerDown(Find(rest)); break;
			case "up": Host.PointerUp(Find(rest)); break;
			case "enter": Enter(Find(rest)); break;
			case "key": Host.PressKey(Enum.Parse<KeyCode>(rest, true)); Host.Step(); break;
			// These set MenuBase's one-shot statics; the next OnGUI's matching text field or
			// button consumes and clears them.
			case "type": MenuBase.TypedText = rest; Host.Step(); break;
			case "press": MenuBase.PressedButton = rest; Host.Step(); break;
			case "show": Show(output); break;
			default: output.WriteLine("unknown command: " + words[0]); break;
		}
		return true;
	}

	static GameObject Find(string name) => Host.FindAny(name) ?? throw new ArgumentException("no object named " + name);

	/// <summary>A menu button: the scene's router gets the button's name, unless the shown page holds it hidden.</summary>
	static void Click(string name, TextWriter output)
	{
		// A click is refused when an active page (an object with either popup effect) has, in its
		// Host.Tree, an inactive object of that name ignoring case; otherwise MenuUI_canvas is
		// tried before UI_Manager_m.
		if (Host.SceneObjects().Where(g => g.activeInHierarchy && (g.GetComponent<MenuPopupAnimationEffect>() || g.GetComponent<PopUpAnimationEffects>()))
			.SelectMany(Host.Tree).Any(b => !b.activeInHierarchy && string.Equals(b.name, name, StringComparison.OrdinalIgnoreCase)))
			output.WriteLine(name + " is hidden");
		else if (MenuUI_canvas.Instance) MenuUI_canvas.Instance.OnButtonClick(name);
		else if (UI_Manager_m.Instance) UI_Manager_m.Instance.OnClickButton(name);
		else throw new InvalidOperationException("this scene has no button router");
	}

	/// <summary>A button wired in the editor to a public method of a script on OBJECT.</summary>
	static void Send(string[] args)
	{
		if (args[0] == "ExternalInterfaceHandler" && args[1] == "OnReturn") throw new ArgumentException("the platform's answer to a purchase is not the player's to give");
		var go = Find(args[0]);
		// The first component with a public method of that name handles the call, and the loop
		// ends there.
		foreach (var c in go.GetComponents().ToArray())
		{
			var m = c.GetType().GetMethod(args[1], BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public);
			if (m == null) continue;
			// Parameter i takes word i+2 through Host.ConvertArg; without a word it gets its
			// default value or null. For "send Shop Buy 3" the first parameter gets "3" converted
			// to its type.
			var call = m.GetParameters().Select((p, i) => i + 2 < args.Length
				? Host.ConvertArg(args[i + 2], p.ParameterType)
				: p.HasDefaultValue ? p.DefaultValue : null).ToArray();
			// Errors raised inside the called method are logged, not rethrown, so the command
			// still finishes.
			try { m.Invoke(c, call); }
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			return;
		}
		throw new ArgumentException(args[0] + " has no method " + args[1]);
	}

	/// <summary>The bike runs into OBJECT: a trigger gets the bike's collider, a solid collider the rider.</summary>
	static void Enter(GameObject target)
	{
		var bike = Bike_Manager_m.instance._myBikes;
		// A solid collider on the target collides with the bike's Player-tagged object; a trigger,
		// or no collider at all, gets the bike root's collider as a trigger event.
		if (target.GetComponent<Collider>() is Collider c && !c.isTrigger)
			Host.Collide(target, Host.Tree(bike).First(g => g.tag == "Player"));
		else
			Host.Trigger(target, bike.GetComponent<Collider>());
	}

	static void Show(TextWriter o)
	{
		o.WriteLine("scene: " + Host.ActiveScene + "   menu state: " + StaticVariables_m.mMeneState + "   game state: " + StaticVariables_m.mGameState);
		o.WriteLine("shown:");
		foreach (var go in Host.SceneObjects().Where(g => g.activeInHierarchy))
		{
			var text = go.GetComponent<Text>();
			// A page has either popup effect or a public Open method. Labels print their text,
			// pages are bracketed, and other objects print only when they have a single component.
			var page = go.GetComponents().Any(c => c is MenuPopupAnimationEffect || c is PopUpAnimationEffects || c.GetType().GetMethod("Open") != null);
			if (text != null) o.WriteLine("  " + go.name + ": \"" + text.text + "\"");
			else if (page) o.WriteLine("  [" + go.name + "]");
			else if (go.GetComponents().Count() == 1) o.WriteLine("  " + go.name);
			if (go.GetComponent<MenuBase>() is MenuBase menu) o.WriteLine(menu.Fields + "  response: " + menu.LastResponse);
		}
		o.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.All.OrderBy(p => p.Key).Select(p => "'" + p.Key + "'=" + p.Value)));
		if (AdManager.instance) o.WriteLine("AdManager: " + string.Join("; ", AdManager.instance.Requests));
	}
}
