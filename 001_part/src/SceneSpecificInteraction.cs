using UnityEngine;

/// <summary>
/// The dialogue to run when m_ItemID (with m_OtherItemID held, or None) is used in m_SceneName.
/// </summary>
[System.Serializable]
public class SceneSpecificInteraction
{
	public string m_SceneName = string.Empty;
	public eInventoryItem m_ItemID;
	public eInventoryItem m_OtherItemID;
	public GameObject m_Dialogue;
}
