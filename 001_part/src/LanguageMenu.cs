using UnityEngine;

/// <summary>
/// The language panel, on the same object.
/// </summary>
public class LanguageMenu : MonoBehaviour
{
	private static LanguageMenu m_Instance;

	void Awake()
	{
		m_Instance = this;
	}

	public static LanguageMenu GetInstance()
	{
		return m_Instance;
	}
}
