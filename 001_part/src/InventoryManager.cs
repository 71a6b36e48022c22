/*
 * Holds one InventoryItemData per eInventoryItem value and hands out that shared list, which
 * callers index by (int)item and change in place; it also runs dialogues bound to a scene and item
 * pair.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Kept with the GameManager: the state of every inventory item (indexed by eInventoryItem) and the
/// scene-specific item dialogues.
/// </summary>
public class InventoryManager : MonoBehaviour
{
	public AudioSource m_SFXPickUp;
	public SceneSpecificInteraction[] m_SceneSpecificInteractions;

	private static InventoryManager m_Instance;
	private List<InventoryItemData> m_Items = new List<InventoryItemData>();

	void Awake()
	{
		m_Instance = this;
		// One entry per enum value, in enum order, so the list length equals the value count.
		foreach (eInventoryItem item in System.Enum.GetValues(typeof(eInventoryItem)))
			m_Items.Add(new InventoryItemData());
	}

	public static InventoryManager GetInstance()
	{
		return m_Instance;
	}

	public List<InventoryItemData> GetInventoryItemsList()
	{
		return m_Items;
	}

	public void DoSceneSpecificInteraction(string sceneName, eInventoryItem item, eInventoryItem otherItem)
	{
		// Only the first entry matching scene, item and other item runs; no match does nothing.
		foreach (SceneSpecificInteraction s in m_SceneSpecificInteractions)
		{
			if (s.m_SceneName == sceneName && s.m_ItemID == item && s.m_OtherItemID == otherItem)
			{
				GameManager.GetInstance().DoVerbOverrideBase(s.m_Dialogue);
				return;
			}
		}
	}
}
