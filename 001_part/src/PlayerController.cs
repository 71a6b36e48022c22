using UnityEngine;

/// <summary>
/// The player character: holds the verb, takes clicks on scene objects, walks Larry to them and
/// starts the interaction on arrival.
/// </summary>
public class PlayerController : MonoBehaviour
{
	public GameObject m_Larry;
	public float m_WalkSpeed = 10f;

	private static PlayerController m_Instance;
	private eVerbState m_VerbState = eVerbState.Walk;
	private InteractiveObjects m_Target;
	private Vector3 m_WalkTo;
	private bool m_Walking = false;
	private bool m_Paused = false;

	void Awake()
	{
		m_Instance = this;
	}

	public static PlayerController GetInstance()
	{
		return m_Instance;
	}

	public GameObject GetLarryObject()
	{
		return m_Larry;
	}

	public eVerbState GetVerbState()
	{
		return m_VerbState;
	}

	/// <summary>
	/// updateCursor swaps the default pointer for the verb's.
	/// </summary>
	public void SetVerbState(eVerbState verbState, bool updateCursor)
	{
		m_VerbState = verbState;
		if (updateCursor)
			GameManager.GetInstance().ShowDefaultPointer(false);
	}

	public void SetToIdle()
	{
		m_Walking = false;
	}

	public void PauseGame(bool pause)
	{
		m_Paused = pause;
	}

	public bool IsPaused()
	{
		return m_Paused;
	}

	/// <summary>
	/// Runs the current verb on the object named LarryScript.
	/// </summary>
	public void DoLarryScript()
	{
		GameObject.Find("LarryScript").GetComponent<InteractiveObjects>().StartInteraction(m_VerbState);
	}

	/// <summary>
	/// A click on a scene object at hitPos: a new click ends the running interaction; the player
	/// walks there first when GoToInteract says so.
	/// </summary>
	public void ClickObject(GameObject clicked, Vector3 hitPos)
	{
		if (m_Paused || UIManager.instance.blockInput)
			return;

		if (m_Target != null)
			m_Target.EndInteraction();

		m_Target = clicked.GetComponent<InteractiveObjects>();
		m_Walking = m_Target.GoToInteract(m_VerbState, hitPos, out m_WalkTo);
		if (!m_Walking)
			m_Target.StartInteraction(m_VerbState);
	}

	void Update()
	{
		if (m_Walking && !m_Paused)
		{
			m_Larry.transform.position = Vector3.MoveTowards(m_Larry.transform.position, m_WalkTo, m_WalkSpeed * Time.deltaTime);
			if (m_Larry.transform.position == m_WalkTo)
			{
				m_Walking = false;
				m_Target.StartInteraction(m_VerbState);
			}
		}
	}
}
