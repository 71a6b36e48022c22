using UnityEngine;

/// <summary>
/// The save/load panel; each slot is labelled with the game saved in it, or as empty.
/// </summary>
public class SaveLoadMenu : MonoBehaviour
{
	public SpriteText m_Title;
	public SpriteText[] m_SlotLabels;

	private static SaveLoadMenu m_Instance;

	void Awake()
	{
		m_Instance = this;
	}

	public static SaveLoadMenu GetInstance()
	{
		return m_Instance;
	}

	public void ShowForLoad()
	{
		m_Title.Text = LocalizationManager.LocalizeString("<stringid:1,1>");
		for (int i = 0; i < m_SlotLabels.Length; i++)
			m_SlotLabels[i].Text = PlayerPrefs.GetString("SaveSlot" + i, LocalizationManager.LocalizeString("<stringid:1,2>"));
	}
}
