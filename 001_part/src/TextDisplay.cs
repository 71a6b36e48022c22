using UnityEngine;

/// <summary>
/// Shows one line at a time on its SpriteText and clears it after a reading time, unless held.
/// In VoiceOnly dialogue mode the line is timed but no subtitle is shown.
/// </summary>
public class TextDisplay : MonoBehaviour
{
	public SpriteText m_Text;
	public float m_MinSeconds = 2f;
	public float m_SecondsPerChar = 0.05f;

	private static TextDisplay m_Instance;
	private bool m_Showing = false;
	private bool m_Hold = false;
	private bool m_PreventAutoDismiss = false;
	private float m_HideTime;

	void Awake()
	{
		m_Instance = this;
	}

	public static TextDisplay GetInstance()
	{
		return m_Instance;
	}

	/// <summary>
	/// hold keeps the line until the next one replaces it.
	/// </summary>
	public void ShowSpeakerText(string text, eTextSpeaker speaker, GameObject speakerObject, bool hold)
	{
		bool subtitles = GameManager.GetInstance().GetDialogueToggle() != eDialogueToggle.VoiceOnly;
		m_Text.Text = subtitles ? text : string.Empty;
		m_HideTime = Time.time + m_MinSeconds + text.Length * m_SecondsPerChar;
		m_Showing = true;
		m_Hold = hold;
	}

	public void PreventAutoDismiss(bool prevent)
	{
		m_PreventAutoDismiss = prevent;
	}

	/// <summary>
	/// A verb override waits on this before its next action.
	/// </summary>
	public bool IsShowing()
	{
		return m_Showing;
	}

	void Update()
	{
		if (m_Showing && !m_Hold && !m_PreventAutoDismiss && Time.time >= m_HideTime)
		{
			m_Showing = false;
			m_Text.Text = string.Empty;
		}
	}
}
