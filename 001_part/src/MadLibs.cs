/*
 * Stores one answer per eMadLibs question, indexed by its integer value, through a single instance
 * set in Awake.
 */
using UnityEngine;

/// <summary>
/// The player's answers to the payphone word game.
/// </summary>
public class MadLibs : MonoBehaviour
{
	private static MadLibs m_Instance;
	private string[] m_Answers = new string[System.Enum.GetValues(typeof(eMadLibs)).Length];

	void Awake()
	{
		m_Instance = this;
	}

	public static MadLibs GetInstance()
	{
		return m_Instance;
	}

	public void SetString(eMadLibs question, string answer)
	{
		m_Answers[(int)question] = answer;
	}

	public string GetString(eMadLibs question)
	{
		// An unanswered question reads as an empty string.
		return m_Answers[(int)question] ?? string.Empty;
	}
}
