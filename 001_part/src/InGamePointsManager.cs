using UnityEngine;

/// <summary>
/// Awards points: each award counts once, and the total is kept.
/// </summary>
public class InGamePointsManager : MonoBehaviour
{
	public enum eGamePoints
	{
		ReadTheSign,
		FoundMagazine,
		CalledPayphone
	}

	public static InGamePointsManager instance;
	public int m_TotalPoints = 0;

	private bool[] m_Awarded = new bool[System.Enum.GetValues(typeof(eGamePoints)).Length];

	void Awake()
	{
		instance = this;
	}

	public void AddPoints(eGamePoints award, int points)
	{
		if (m_Awarded[(int)award])
			return;

		m_Awarded[(int)award] = true;
		m_TotalPoints += points;
		Debug.Log("+" + points + " points for " + award);
	}
}
