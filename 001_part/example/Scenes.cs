/*
 * Builds every scene in code: Register maps scene names to builder delegates in Engine.Scenes and
 * creates the managers object at once, before any scene loads. MainMenuScene, RoomScene and the
 * Payphone and Inventory parts it calls assemble objects through small helpers: Obj makes a
 * positioned object, Control and Toggle add clickable controls, Wire points them at a script, and
 * Verb, Line, Send, When and UseOn attach verb overrides whose actions show a localized line, send
 * a message or set a variable. The Carried list links the managers to the room: Managers marks
 * those items as held and Inventory builds a panel entry for each.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// What the editor's scenes would hold, laid out in code: the kept managers, the main menu, one game
/// room, and empty scenes for the other names the menus load.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Used both as a registered scene name and as the scene the Vodka scene-specific dialogue is
	/// bound to.
	/// </summary>
	public const string Room = "Room100Street";

	public static void Register()
	{
		Engine.Scenes["MainMenu"] = MainMenuScene;
		Engine.Scenes[Room] = RoomScene;
		// Other scene names the menus and the room exit load get a builder that makes nothing, so
		// loading one gives an empty scene.
		foreach (string empty in new[] { "AgeVerification", "Tutorial", "Credits", "GameSceneList", "Room170MuggersAlley" })
			Engine.Scenes[empty] = () => { };
		// Called from Register rather than from a scene builder, so the managers exist before
		// Host.Start loads MainMenu.
		Managers();
	}

	static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		GameObject go = new GameObject(name);
		if (parent != null)
			go.transform.parent = parent.transform;
		// Set after parenting, so x, y, z are world coordinates whatever the parent.
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	static T Control<T>(GameObject parent, string name, string method = null) where T : ControlBase, new()
	{
		GameObject go = Obj(name, parent);
		// Every control gets a Collider; Host.Describe reads its enabled flag.
		go.AddComponent<Collider>();
		T control = go.AddComponent<T>();
		// Only null falls back to the name: "New" invokes New, while string.Empty, as MadLibsInput
		// passes, stays empty.
		control.methodToInvoke = method ?? name;
		return control;
	}

	static UIStateToggleBtn Toggle(GameObject parent, string name, params string[] states)
	{
		UIStateToggleBtn toggle = Control<UIStateToggleBtn>(parent, name);
		toggle.states = states;
		// The label is a child named name plus "Label", e.g. "FacebookLabel", showing the
		// control's name.
		toggle.spriteText = Obj(name + "Label", toggle.gameObject).AddComponent<SpriteText>();
		toggle.spriteText.Text = name;
		return toggle;
	}

	// Every control under root calls its method on script.
	static void Wire(GameObject root, MonoBehaviour script)
	{
		// Covers nested controls too, so it must run after every control under root has been
		// created.
		foreach (ControlBase control in root.GetComponentsInChildren<ControlBase>())
			control.scriptWithMethodToInvoke = script;
	}

	static AudioSource Sound(GameObject parent, string name, float length, bool loop = false)
	{
		AudioSource source = Obj(name, parent).AddComponent<AudioSource>();
		// A clip that carries only a length, e.g. 0.2 s for the button click.
		source.clip = new AudioClip { length = length };
		source.loop = loop;
		return source;
	}

	static VerbAction Line(string id, eTextSpeaker speaker = eTextSpeaker.Narrator)
	{
		return new VerbAction { showText = "<stringid:" + id + ">", speaker = speaker };
	}

	static VerbAction Send(GameObject target, string message)
	{
		return new VerbAction { target = target, message = message };
	}

	static T Verb<T>(GameObject go, VerbCondition[] conditions, params VerbAction[] actions) where T : VerbOverrideBase, new()
	{
		// Several overrides can sit on one object; GameManager.DoVerbOverrideBase tries them in
		// GetComponents order and stops at the first whose StartVerbActions returns true, so the
		// order of adding can decide which runs.
		T verb = go.AddComponent<T>();
		// Null becomes an empty array, an override with no condition.
		verb.m_Conditions = conditions ?? new VerbCondition[0];
		verb.m_VerbActionsList = actions;
		return verb;
	}

	static VerbCondition[] When(eGameVariable variable, string value)
	{
		// One condition comparing a game variable with a string, e.g. TotalMoney against "0".
		return new[] { new VerbCondition { variable = variable, value = value } };
	}

	static void UseOn(GameObject go, eInventoryItem held, params VerbAction[] actions)
	{
		// m_ItemID is the item the player holds when using it on go.
		Verb<VerbOverrideInventoryItem>(go, null, actions).m_ItemID = held;
	}

	// Kept across scenes; the player's start values as the inspector would hold them.
	static void Managers()
	{
		GameObject managers = Obj("Managers");
		managers.AddComponent<UIManager>();
		managers.AddComponent<FontManager>();
		managers.AddComponent<GameVariables>();
		managers.AddComponent<GameManager>().m_SFXButtonClick = Sound(managers, "Click", 0.2f);
		InventoryManager inventory = managers.AddComponent<InventoryManager>();
		inventory.m_SFXPickUp = Sound(managers, "PickUp", 0.5f);
		managers.AddComponent<InGamePointsManager>();
		managers.AddComponent<AchievementsManager>();
		managers.AddComponent<MadLibs>();
		managers.AddComponent<TextDisplay>().m_Text = Obj("Subtitle", managers).AddComponent<SpriteText>();

		GameObject swig = Obj("SwigDialogue", managers);
		Verb<VerbOverrideDo>(swig, null, Line("10,9", eTextSpeaker.Larry));
		inventory.m_SceneSpecificInteractions = new[] { new SceneSpecificInteraction { m_SceneName = Room, m_ItemID = eInventoryItem.Vodka, m_OtherItemID = eInventoryItem.None, m_Dialogue = swig } };

		// Indexes the list InventoryManager.Awake filled with one entry per item; items not listed
		// here keep InScene.
		foreach (eInventoryItem item in Carried)
			inventory.GetInventoryItemsList()[(int)item].itemState = eInventoryItemState.InInventory;
		// GetInstance is called right after AddComponent, which relies on GameVariables' Awake
		// having run by the time AddComponent returns.
		GameVariables.GetInstance().UpdateInt(eGameVariable.TotalMoney, 94);
		GameVariables.GetInstance().UpdateInt(eGameVariable.BreathSprayUses, 3);
	}

	/// <summary>
	/// Eleven items carried from the start; Inventory adds Perfume and Magazine to these for the
	/// panel.
	/// </summary>
	static readonly eInventoryItem[] Carried = { eInventoryItem.Wallet, eInventoryItem.EmptyBottle, eInventoryItem.Civet, eInventoryItem.JasmineFlowers, eInventoryItem.Ambergris, eInventoryItem.Vodka, eInventoryItem.BreathSpray, eInventoryItem.BungeeA, eInventoryItem.BungeeB, eInventoryItem.BungeeLong, eInventoryItem.BungeeComboAB };

	static void MainMenuScene()
	{
		GameObject social = Obj("SocialManager");
		social.AddComponent<SocialManager>();
		social.AddComponent<Facebook>();
		social.AddComponent<Twitter>();

		GameObject menu = Obj("MainMenu");
		// Index order matters: 0 New, 3 Tutorial and 7 Quit are handed to MainMenu below; each
		// button invokes the method of its own name.
		UIButton[] buttons = new[] { "New", "Load", "Options", "Tutorial", "Credits", "GameSceneList", "Languages", "Quit" }.Select(n => Control<UIButton>(menu, n)).ToArray();
		UIStateToggleBtn facebook = Toggle(menu, "Facebook", "On", "Off", "Connect");
		UIStateToggleBtn twitter = Toggle(menu, "Twitter", "On", "Off", "Connect");
		// Invokes the same GameSceneList method as its sibling and also carries
		// MainMenuDevSceneButton.
		Control<UIButton>(menu, "DevScenes", "GameSceneList").gameObject.AddComponent<MainMenuDevSceneButton>();
		MainMenu mainMenu = menu.AddComponent<MainMenu>();
		mainMenu.m_NewButton = buttons[0];
		mainMenu.m_TutorialButton = buttons[3];
		mainMenu.m_QuitButton = buttons[7].gameObject;
		mainMenu.m_facebook = facebook;
		mainMenu.m_twitter = twitter;
		// Runs last, after the toggles and DevScenes exist, so they call MainMenu too.
		Wire(menu, mainMenu);

		GameObject options = Obj("OptionsMenu");
		UISlider volume = Control<UISlider>(options, "Volume", "SetVolume");
		UIStateToggleBtn music = Toggle(options, "Music", "On", "Off");
		UIStateToggleBtn dialogue = Toggle(options, "Dialogue", "VoicedSubtitles", "SubtitlesOnly", "VoiceOnly");
		UIStateToggleBtn autoAdvance = Toggle(options, "AutoAdvance", "On", "Off");
		UIButton resolution = Control<UIButton>(options, "Resolution", "ToggleResolution");
		Control<UIButton>(options, "Resume");
		SpriteText version = Obj("Version", options).AddComponent<SpriteText>();
		// Reassigned because Toggle set each method to the control's name.
		music.methodToInvoke = "ToggleMusic";
		dialogue.methodToInvoke = "ToggleDialogue";
		autoAdvance.methodToInvoke = "ToggleDialogueAutoAdv";
		options.AddComponent<UIBistateInteractivePanel>();
		OptionsMenu optionsMenu = options.AddComponent<OptionsMenu>();
		optionsMenu.m_VolumeSlider = volume;
		optionsMenu.m_MusicToggle = music;
		optionsMenu.m_DialogueToggle = dialogue;
		optionsMenu.m_DialogueAutoAdvToggle = autoAdvance;
		optionsMenu.m_ResolutionToggle = resolution;
		optionsMenu.m_VersionText = version;
		Wire(options, optionsMenu);

		GameObject saveLoad = Obj("SaveLoadMenu");
		saveLoad.AddComponent<UIBistateInteractivePanel>();
		SaveLoadMenu saveLoadMenu = saveLoad.AddComponent<SaveLoadMenu>();
		saveLoadMenu.m_Title = Obj("SaveLoadTitle", saveLoad).AddComponent<SpriteText>();
		// Three slot labels, Slot1 to Slot3, in that order.
		saveLoadMenu.m_SlotLabels = new[] { "Slot1", "Slot2", "Slot3" }.Select(n => Obj(n, saveLoad).AddComponent<SpriteText>()).ToArray();

		GameObject languages = Obj("LanguageMenu");
		languages.AddComponent<UIBistateInteractivePanel>();
		languages.AddComponent<LanguageMenu>();
	}

	static void RoomScene()
	{
		// Reads the OptionsMenu instance, so one must exist when the room is built; the button
		// calls Reveal on that menu's panel.
		Control<UIButton>(null, "OptionsButton", "Reveal").scriptWithMethodToInvoke = OptionsMenu.GetInstance().m_Panel;
		Obj("MainCamera", null, 0, 0, -10).AddComponent<Camera>().gameObject.tag = "MainCamera";

		GameObject larry = Obj("Larry", null, 0, -2, 0);
		larry.tag = "Larry";
		larry.AddComponent<InteractiveObjects>();
		// Larry is the body PlayerController walks; LarryScript, found by name in
		// PlayerController.DoLarryScript, carries Larry's own Look line, and both share the Larry
		// tag.
		GameObject larryScript = Obj("LarryScript");
		larryScript.tag = "Larry";
		larryScript.AddComponent<InteractiveObjects>();
		Verb<VerbOverrideLook>(larryScript, null, Line("10,1", eTextSpeaker.Larry));
		Obj("Player").AddComponent<PlayerController>().m_Larry = larry;

		// A hotspot with overrides for some verbs and none for others.
		GameObject sign = Obj("Sign", null, 4, -2, 0);
		InteractiveObjects hotspot = sign.AddComponent<InteractiveObjects>();
		hotspot.m_GoToLook = true;
		// pp and points pair by index: ReadTheSign is worth 5.
		hotspot.pp = new[] { InGamePointsManager.eGamePoints.ReadTheSign };
		hotspot.points = new[] { 5 };
		Verb<VerbOverrideLook>(sign, null, Line("10,2"), Send(sign, "showPoints"));
		// Added before the unconditioned Do override, so it comes first in component order.
		Verb<VerbOverrideDo>(sign, When(eGameVariable.TotalMoney, "0"), Line("10,3", eTextSpeaker.Larry));
		Verb<VerbOverrideDo>(sign, null, Line("10,4", eTextSpeaker.Larry)).m_OverrideGoTo = true;
		UseOn(sign, eInventoryItem.Wallet, Line("10,5"));

		GameObject exit = Obj("ExitLeft", null, 0, -2, 0);
		// Leads to one of the empty scenes set up in Register.
		exit.AddComponent<InteractiveObjects>().m_LoadSceneName = "Room170MuggersAlley";
		exit.AddComponent<StickToEdge>();

		GameObject rack = Obj("EmptyRack", null, -2, -2, 0);
		rack.AddComponent<InteractiveObjects>();
		// Starts inactive; it becomes the magazine's m_ReplacementObject below.
		rack.SetActive(false);
		GameObject magazine = Obj("FloorMagazine", null, -2, -2, 0);
		InteractiveObjects sceneItem = magazine.AddComponent<InteractiveObjects>();
		sceneItem.m_GoToDo = true;
		sceneItem.pp = new[] { InGamePointsManager.eGamePoints.FoundMagazine };
		sceneItem.points = new[] { 2 };
		SceneInventoryItem magazineItem = magazine.AddComponent<SceneInventoryItem>();
		magazineItem.m_ItemID = eInventoryItem.Magazine;
		magazineItem.m_ReplacementObject = rack;
		Verb<VerbOverrideDo>(magazine, null, new VerbAction { item = eInventoryItem.Magazine, showText = "<stringid:10,6>", target = magazine, message = "showPoints" });

		Payphone();
		Inventory();
	}

	static void Payphone()
	{
		GameObject menu = Obj("PayphoneMenu");
		// Twelve keys, Button0 to Button9, ButtonStar and ButtonPound, each invoking the method of
		// its own name.
		foreach (string key in new[] { "0", "1", "2", "3", "4", "5", "6", "7", "8", "9", "Star", "Pound" })
			Control<UIButton>(menu, "Button" + key);
		Control<UIButton>(menu, "Hook");
		SpriteText number = Obj("Number", menu).AddComponent<SpriteText>();
		GameObject inputBox = Obj("MadLibsInputBox", menu);
		// Empty method, so the field itself calls nothing.
		UITextField input = Control<UITextField>(inputBox, "MadLibsInput", string.Empty);
		Control<UIButton>(inputBox, "MadLibsOK", "MadLibsOKButton");
		PayphoneMenu payphone = menu.AddComponent<PayphoneMenu>();
		// Runs while the input box is still active, before SetActive(false) below, so its two
		// controls are found and wired to the payphone.
		Wire(menu, payphone);
		inputBox.SetActive(false);
		payphone.m_DialedNumber = number;
		payphone.m_MadLibsInputBox = inputBox;
		payphone.m_MadLibsInputText = input;
		payphone.m_SFXDialToneStart = Sound(menu, "DialTone", 1f);
		payphone.m_SFXDialToneLoop = Sound(menu, "DialToneLoop", 1f, true);
		payphone.m_NotInServiceSFX = Sound(menu, "NotInServiceRecording", 3f);

		payphone.m_ConnectedDialogue = Obj("ConnectedDialogue", menu);
		// Paired with the unconditioned override after it: this condition covers the one number
		// that starts the word game, the other override sends NotInService.
		Verb<VerbOverrideDo>(payphone.m_ConnectedDialogue, When(eGameVariable.DialedNumber, "5550100999"), Line("36,20"), Send(menu, "StartMadLibs"));
		Verb<VerbOverrideDo>(payphone.m_ConnectedDialogue, null, Send(menu, "NotInService"));
		payphone.m_NotInServiceDialogue = Obj("NotInServiceDialogue", menu);
		Verb<VerbOverrideDo>(payphone.m_NotInServiceDialogue, null, Line("36,21", eTextSpeaker.Larry));

		// One question a number, then the goodbye that leaves the phone ringing.
		payphone.m_MadLibsDialogue = Obj("MadLibsDialogue", menu);
		// One question per eMadLibs value, the same count that sizes MadLibs' answer array.
		int questions = Enum.GetValues(typeof(eMadLibs)).Length;
		for (int q = 0; q < questions; q++)
		{
			VerbAction ask = Line("36," + (30 + q));
			ask.target = menu;
			ask.message = "GetInput";
			Verb<VerbOverrideDo>(payphone.m_MadLibsDialogue, When(eGameVariable.MadlibsQuestionNumber, q.ToString()), ask);
		}
		VerbAction ring = Line("36,39");
		ring.variable = eGameVariable.PayphoneRinging;
		ring.value = bool.TrueString;
		// Conditioned on the question number equal to the count, one past the last question; it
		// also sets PayphoneRinging to "True".
		Verb<VerbOverrideDo>(payphone.m_MadLibsDialogue, When(eGameVariable.MadlibsQuestionNumber, questions.ToString()), ring);

		payphone.m_MadLibsResponseDialogue = Obj("MadLibsResponseDialogue", menu);
		// Five reply lines, shown in order.
		Verb<VerbOverrideDo>(payphone.m_MadLibsResponseDialogue, null, Line("36,64"), Line("36,65"), Line("36,66"), Line("36,67"), Line("36,68"));

		GameObject phone = Obj("Payphone", null, -4, -2, 0);
		phone.AddComponent<InteractiveObjects>();
		Verb<VerbOverrideLook>(phone, null, Line("10,7"), Send(menu, "SwitchToDo"));
	}

	static void Inventory()
	{
		GameObject panel = Obj("Inventory");
		panel.AddComponent<UIBistateInteractivePanel>();
		InventoryMenu menu = panel.AddComponent<InventoryMenu>();
		menu.m_Items = Carried.Concat(new[] { eInventoryItem.Perfume, eInventoryItem.Magazine }).Select(id =>
		{
			InventoryInteraction item = Obj(id.ToString(), panel).AddComponent<InventoryInteraction>();
			item.m_ItemID = id;
			item.m_ItemName = "<stringid:2," + (int)id + ">";
			return item;
		}).ToArray();

		GameObject wallet = Item(menu, eInventoryItem.Wallet), bottle = Item(menu, eInventoryItem.EmptyBottle);
		Verb<VerbOverrideLook>(wallet, null, Send(wallet, "DoSpecial"));
		Verb<VerbOverrideLook>(bottle, null, Send(bottle, "DoSpecial"));
		// The same four ingredients InventoryMenu uses for perfume; each, held on the bottle,
		// sends DoSpecial to it.
		foreach (eInventoryItem ingredient in new[] { eInventoryItem.Civet, eInventoryItem.JasmineFlowers, eInventoryItem.Ambergris, eInventoryItem.Vodka })
			UseOn(bottle, ingredient, Send(bottle, "DoSpecial"));
		GameObject spray = Item(menu, eInventoryItem.BreathSpray);
		Verb<VerbOverrideDo>(spray, null, Send(spray, "DoSpecial"));
		GameObject bungee = Item(menu, eInventoryItem.BungeeA), combo = Item(menu, eInventoryItem.BungeeComboAB);
		UseOn(bungee, eInventoryItem.BungeeB, Send(bungee, "DoSpecial"));
		UseOn(combo, eInventoryItem.BungeeLong, Send(combo, "DoSpecial"));
		GameObject vodka = Item(menu, eInventoryItem.Vodka);
		// Matches the SwigDialogue entry set up in Managers.
		Verb<VerbOverrideDo>(vodka, null, Send(vodka, "DoSceneSpecificInteraction"));
		Verb<VerbOverrideLook>(Item(menu, eInventoryItem.Civet), null, Line("10,8"));
	}

	static GameObject Item(InventoryMenu menu, eInventoryItem id)
	{
		// First throws when no entry has the id; every id asked for here is among m_Items.
		return menu.m_Items.First(i => i.m_ItemID == id).gameObject;
	}
}
