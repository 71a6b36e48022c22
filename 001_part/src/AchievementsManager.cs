using UnityEngine;

/// <summary>
/// Whether achievements are shared automatically, as stored in PlayerPrefs.
/// </summary>
public class AchievementsManager : MonoBehaviour
{
	public bool shareAutomatic;

	private static AchievementsManager m_Instance;

	void Awake()
	{
		m_Instance = this;
		shareAutomatic = PlayerPrefs.GetInt("shareAutomatic", 0) == 1;
	}

	public static AchievementsManager GetInstance()
	{
		return m_Instance;
	}
}
