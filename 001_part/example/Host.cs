/*
 * Drives the game without a player: Start resets the engine, registers the scenes built in code,
 * loads MainMenu and runs two frames. Run parses one text command and turns it into a click, typed
 * text, slider move, key press, verb change or scene load, then advances frames. After each step,
 * Screen and Describe build a snapshot of name/description pairs. Step returns only what differs
 * from the previous snapshot held in s_Screen, so Start must run before Run for the first report
 * to list everything.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The Unity player's part: starts in MainMenu, turns each command into input, runs frames, and
/// tells what changed on screen.
/// </summary>
public static class Host
{
	public const float FrameTime = 0.05f;
	/// <summary>
	/// Last snapshot, keyed by object name plus the fixed keys scene, resolution, verb, game,
	/// points and inventory; Step replaces it after each diff.
	/// </summary>
	static Dictionary<string, string> s_Screen = new Dictionary<string, string>();

	public static string Start()
	{
		Engine.Reset();
		Scenes.Register();
		Application.LoadLevel("MainMenu");
		// Cleared so the first Step reports every entry as new.
		s_Screen.Clear();
		return Step(FrameTime * 2);
	}

	/// <summary>
	/// click NAME [X Y Z], type TEXT, slide NAME VALUE, key KEY, verb VERB, load SCENE, wait SECONDS.
	/// </summary>
	public static string Run(string command)
	{
		string[] words = command.Split(' ');
		string arg = words.Length > 1 ? words[1] : string.Empty;
		float seconds = FrameTime * 2;
		// Looked up for every command, though only click and slide use it.
		GameObject target = GameObject.Find(arg);
		if ((words[0] == "click" || words[0] == "slide") && target == null)
			return "nothing named " + arg + " on screen\n";
		if (words[0] == "type" && UIManager.instance.FocusObject == null)
			return "nothing to type into\n";

		switch (words[0])
		{
		case "click":
			// ControlBase is tried first, then inventory items, otherwise a scene click;
			// coordinates are used only when three follow the name, e.g. "click Sign 4 -2 0", else
			// the object's own position.
			if (target.GetComponent<ControlBase>() != null)
				target.GetComponent<ControlBase>().Click();
			else if (target.GetComponent<InventoryInteraction>() != null)
				InventoryMenu.GetInstance().ClickItem(target.GetComponent<InventoryInteraction>());
			else
				PlayerController.GetInstance().ClickObject(target, words.Length > 4 ? new Vector3(Number(words[2]), Number(words[3]), Number(words[4])) : target.transform.position);
			break;
		// Substring(5) keeps everything after "type ", spaces included, so "type big red" types
		// "big red".
		case "type":
			((UITextField)UIManager.instance.FocusObject).Type(command.Substring(5));
			break;
		case "slide":
			target.GetComponent<UISlider>().Slide(Number(words[2]));
			break;
		case "key":
			// Enum.Parse throws on a name that is not a KeyCode member.
			Input.PressKey(Enum.Parse<KeyCode>(arg));
			break;
		case "verb":
			PlayerController.GetInstance().SetVerbState(Enum.Parse<eVerbState>(arg), true);
			break;
		case "load":
			GameManager.GetInstance().LoadScene(arg);
			break;
		case "wait":
			// e.g. "wait 1" runs 20 frames of 0.05 s.
			seconds = Number(arg);
			break;
		default:
			return "unknown command: " + command + "\n";
		}
		return Step(seconds);
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}

	static string Step(float seconds)
	{
		// The 0.001 margin absorbs float drift in t: for 0.1 s, t is 0 then 0.05, so two frames
		// run and the loop ends at t near 0.1; it also stops as soon as Engine.Quit is set.
		for (float t = 0; t < seconds - 0.001f && !Engine.Quit; t += FrameTime)
			Engine.Frame(FrameTime);

		Dictionary<string, string> now = Screen();
		// Vanished keys are reported as gone only within the same scene; after a scene change the
		// old entries are dropped silently.
		bool sameScene = s_Screen.ContainsKey("scene") && s_Screen["scene"] == now["scene"];
		string changed = string.Concat(now.Where(p => !s_Screen.ContainsKey(p.Key) || s_Screen[p.Key] != p.Value).Select(p => p.Key + ": " + p.Value + "\n"));
		if (sameScene)
			changed += string.Concat(s_Screen.Keys.Where(k => !now.ContainsKey(k)).Select(k => k + ": gone\n"));
		s_Screen = now;
		return Engine.Quit ? changed + "quit\n" : changed;
	}

	static Dictionary<string, string> Screen()
	{
		Dictionary<string, string> screen = new Dictionary<string, string>();
		screen["scene"] = Application.loadedLevelName;
		screen["resolution"] = UnityEngine.Screen.width + "x" + UnityEngine.Screen.height + (UnityEngine.Screen.fullScreen ? string.Empty : " windowed");
		foreach (GameObject go in Engine.Objects.Where(g => g.activeInHierarchy))
		{
			foreach (Component c in go.GetComponents<Component>())
			{
				string shown = Describe(c);
				// Several described components on one object, or objects sharing a name, join into
				// one entry separated by ", ".
				if (shown != null)
					screen[go.name] = screen.ContainsKey(go.name) ? screen[go.name] + ", " + shown : shown;
			}
		}

		PlayerController player = PlayerController.GetInstance();
		if (player != null)
		{
			screen["verb"] = player.GetVerbState() + (InventoryMenu.GetInstance().GetOtherItemID() == eInventoryItem.None ? string.Empty : " holding " + InventoryMenu.GetInstance().GetOtherItemID());
			screen["game"] = (player.IsPaused() ? "paused" : "running") + (GameManager.GetInstance().IsDefaultPointerShown() ? ", default pointer" : string.Empty);
			screen["points"] = InGamePointsManager.instance.m_TotalPoints.ToString();
			List<InventoryItemData> items = InventoryManager.GetInstance().GetInventoryItemsList();
			// Indexes the item list by enum value, which needs the list to hold one entry per
			// eInventoryItem value.
			screen["inventory"] = string.Join(", ", Enum.GetValues<eInventoryItem>().Where(i => items[(int)i].itemState == eInventoryItemState.InInventory));
		}
		return screen;
	}

	static string Describe(Component c)
	{
		// Order matters: toggles and sliders are ControlBase too, so they are tested before the
		// general ControlBase case.
		if (c is UIStateToggleBtn toggle)
			return toggle.StateName + (toggle.controlIsEnabled ? string.Empty : " (disabled)");
		if (c is UISlider slider)
			return slider.Value.ToString(CultureInfo.InvariantCulture);
		if (c is ControlBase control)
			return "[" + control.Text + "]" + (control.gameObject.collider.enabled ? string.Empty : " (off)");
		if (c is SpriteText text)
			return "\"" + text.Text + "\"" + (text.Color.a > 0 ? " " + text.Color : string.Empty);
		if (c is UIBistateInteractivePanel panel)
			return panel.IsShowing ? "shown" : "hidden";
		if (c is AudioSource sound)
			return sound.isPlaying ? "playing" : "silent";
		if (c is InteractiveObjects)
			return "at " + c.transform.position;
		// Null means the component is left out of the snapshot.
		return null;
	}
}
