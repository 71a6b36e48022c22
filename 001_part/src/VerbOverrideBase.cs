using UnityEngine;

/// <summary>
/// Verb response set up on an object: valid while all its conditions hold, it runs its actions one
/// after another, waiting for each shown line to be gone.
/// </summary>
public class VerbOverrideBase : MonoBehaviour
{
	public VerbCondition[] m_Conditions;
	public bool m_OverrideGoTo;
	public bool m_GoToAct;
	public VerbAction[] m_VerbActionsList;

	private int m_Action;
	private bool m_Waiting = false;

	public virtual bool IsValid()
	{
		foreach (VerbCondition c in m_Conditions)
		{
			if (GameVariables.GetInstance().GetString(c.variable) != c.value)
				return false;
		}
		return true;
	}

	/// <summary>
	/// True when this override decides whether the player walks over first; goToAct is that decision.
	/// </summary>
	public bool OverrideGoTo(out bool goToAct)
	{
		goToAct = m_GoToAct;
		return m_OverrideGoTo;
	}

	public bool StartVerbActions()
	{
		if (!IsValid())
			return false;

		m_Action = -1;
		NextAction();
		return true;
	}

	public void EndVerbActions()
	{
		m_Waiting = false;
	}

	void Update()
	{
		if (m_Waiting && !TextDisplay.GetInstance().IsShowing())
		{
			m_Waiting = false;
			NextAction();
		}
	}

	private void NextAction()
	{
		while (++m_Action < m_VerbActionsList.Length)
		{
			VerbAction action = m_VerbActionsList[m_Action];
			if (action.value != string.Empty)
				GameVariables.GetInstance().UpdateString(action.variable, action.value);
			if (action.item != eInventoryItem.None)
				InventoryManager.GetInstance().GetInventoryItemsList()[(int)action.item].itemState = eInventoryItemState.InInventory;
			if (action.showText != string.Empty)
				TextDisplay.GetInstance().ShowSpeakerText(LocalizationManager.LocalizeString(action.showText), action.speaker, gameObject, false);
			if (action.target != null && action.message != string.Empty)
				action.target.SendMessage(action.message);
			if (action.showText != string.Empty)
			{
				m_Waiting = true;
				return;
			}
		}
	}
}
