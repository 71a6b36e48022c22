using UnityEngine;

/// <summary>
/// Kept across scenes: loads scenes and tracks their state, holds the player's settings (stored in
/// PlayerPrefs when the player changes them), the first-run hints, the pointer and input blocking.
/// </summary>
public class GameManager : MonoBehaviour
{
	public string m_VersionString = "1.0";
	public AudioSource m_SFXButtonClick;

	private static GameManager m_Instance;
	private eSceneState m_SceneState = eSceneState.TransitionIn;
	private float m_Volume;
	private bool m_MusicOn;
	private bool m_DialogueAutoAdvOn;
	private eDialogueToggle m_DialogueToggle;
	private bool m_DefaultPointer = false;

	void Awake()
	{
		m_Instance = this;
		DontDestroyOnLoad(gameObject);

		SetVolume(PlayerPrefs.GetFloat("Volume", 1f), false);
		m_MusicOn = PlayerPrefs.GetInt("MusicOn", 1) == 1;
		m_DialogueAutoAdvOn = PlayerPrefs.GetInt("DialogueAutoAdv", 1) == 1;
		m_DialogueToggle = (eDialogueToggle)PlayerPrefs.GetInt("DialogueToggle", (int)eDialogueToggle.VoicedSubtitles);
	}

	public static GameManager GetInstance()
	{
		return m_Instance;
	}

	void Update()
	{
		// The scene is fully in one frame after its transition started.
		if (m_SceneState == eSceneState.TransitionIn)
			m_SceneState = eSceneState.In;
	}

	public void LoadScene(string sceneName)
	{
		if (sceneName == "Tutorial")
			PlayerPrefs.SetInt("HighlightTutorial", 0);

		GameVariables.GetInstance().UpdateString(eGameVariable.CurrentSceneName, sceneName);
		Application.LoadLevel(sceneName);
		m_SceneState = eSceneState.TransitionIn;
	}

	public eSceneState GetSceneState()
	{
		return m_SceneState;
	}

	public void SetSceneState(eSceneState sceneState)
	{
		m_SceneState = sceneState;
	}

	/// <summary>
	/// Game rooms are the scenes named Room...; menus and the rest are not.
	/// </summary>
	public bool IsCurrentSceneInGame()
	{
		return GameVariables.GetInstance().GetString(eGameVariable.CurrentSceneName).StartsWith("Room");
	}

	public float GetVolume()
	{
		return m_Volume;
	}

	public void SetVolume(float volume, bool store)
	{
		m_Volume = volume;
		AudioListener.volume = volume;
		if (store)
			PlayerPrefs.SetFloat("Volume", volume);
	}

	public bool IsMusicOn()
	{
		return m_MusicOn;
	}

	public void SetMusicOn(bool on, bool store)
	{
		m_MusicOn = on;
		if (store)
			PlayerPrefs.SetInt("MusicOn", on ? 1 : 0);
	}

	public bool IsDialogueAutoAdvOn()
	{
		return m_DialogueAutoAdvOn;
	}

	public void SetDialogueAutoAdvOn(bool on, bool store)
	{
		m_DialogueAutoAdvOn = on;
		if (store)
			PlayerPrefs.SetInt("DialogueAutoAdv", on ? 1 : 0);
	}

	public eDialogueToggle GetDialogueToggle()
	{
		return m_DialogueToggle;
	}

	public void SetDialogueToggle(eDialogueToggle toggle, bool store)
	{
		m_DialogueToggle = toggle;
		if (store)
			PlayerPrefs.SetInt("DialogueToggle", (int)toggle);
	}

	public void SavePreferences()
	{
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The tutorial is hinted until it has been visited, then New until a new game is started.
	/// </summary>
	public bool HighlightTutorial()
	{
		return PlayerPrefs.GetInt("HighlightTutorial", 1) == 1;
	}

	public bool HighlightNewGame()
	{
		return PlayerPrefs.GetInt("HighlightNewGame", 1) == 1;
	}

	public void DisableHighlightNewGame()
	{
		PlayerPrefs.SetInt("HighlightNewGame", 0);
		PlayerPrefs.Save();
	}

	public void HidePointer(bool hide)
	{
		Screen.showCursor = !hide;
	}

	public void ShowDefaultPointer(bool show)
	{
		m_DefaultPointer = show;
	}

	public bool IsDefaultPointerShown()
	{
		return m_DefaultPointer;
	}

	/// <summary>
	/// While blocked, no click reaches a control or the scene.
	/// </summary>
	public void BlockInput(bool block)
	{
		UIManager.instance.blockInput = block;
	}

	/// <summary>
	/// Each button under root grows a little while pressed.
	/// </summary>
	public void SetupButtonTransitions(GameObject root)
	{
		foreach (UIButton button in root.GetComponentsInChildren<UIButton>())
		{
			button.transitions[(int)UIButton.CONTROL_STATE.ACTIVE].AddElement(EZAnimation.ANIM_TYPE.Scale).vec = new Vector3(1.1f, 1.1f, 1f);
			button.transitions[(int)UIButton.CONTROL_STATE.NORMAL].AddElement(EZAnimation.ANIM_TYPE.Scale).vec = new Vector3(1f, 1f, 1f);
		}
	}

	public void SetupButtonSFX(GameObject root)
	{
		foreach (UIButton button in root.GetComponentsInChildren<UIButton>())
			button.soundOnClick = m_SFXButtonClick;
	}

	/// <summary>
	/// Runs the first valid verb override on the object.
	/// </summary>
	public void DoVerbOverrideBase(GameObject verbObject)
	{
		foreach (VerbOverrideBase verbOverride in verbObject.GetComponents<VerbOverrideBase>())
		{
			if (verbOverride.StartVerbActions())
				return;
		}
	}
}
