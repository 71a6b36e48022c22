using UnityEngine;

/// <summary>
/// Gives every SpriteText under an object the game's font.
/// </summary>
public class FontManager : MonoBehaviour
{
	public static FontManager m_instance;
	public TextAsset m_Font;

	void Awake()
	{
		m_instance = this;
	}

	public void setChildren(GameObject root)
	{
		foreach (SpriteText text in root.GetComponentsInChildren<SpriteText>())
			text.font = m_Font;
	}
}
