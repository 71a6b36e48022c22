/*
 * Keeps one text value per eGameVariable in an array sized by the enum's member count and indexed
 * by its cast value, with the bool and int accessors converting through UpdateString and
 * GetString.
 */
using UnityEngine;

/// <summary>
/// One stored value per eGameVariable, kept as text, so a condition can compare any variable with
/// a string.
/// </summary>
public class GameVariables : MonoBehaviour
{
	private static GameVariables m_Instance;
	private string[] m_Values = new string[System.Enum.GetValues(typeof(eGameVariable)).Length];

	void Awake()
	{
		m_Instance = this;
	}

	public static GameVariables GetInstance()
	{
		return m_Instance;
	}

	public void UpdateString(eGameVariable variable, string value)
	{
		m_Values[(int)variable] = value;
	}

	public string GetString(eGameVariable variable)
	{
		// A slot never written is null and reads as an empty string.
		return m_Values[(int)variable] ?? string.Empty;
	}

	public void UpdateBool(eGameVariable variable, bool value)
	{
		UpdateString(variable, value.ToString());
	}

	public bool GetBool(eGameVariable variable)
	{
		// Only "True" reads as true; unset or other text gives false.
		return GetString(variable) == bool.TrueString;
	}

	public void UpdateInt(eGameVariable variable, int value)
	{
		UpdateString(variable, value.ToString());
	}

	public int GetInt(eGameVariable variable)
	{
		int value;
		// When parsing fails, as for an unset variable or "abc", value stays 0.
		int.TryParse(GetString(variable), out value);
		return value;
	}
}
