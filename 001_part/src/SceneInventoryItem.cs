using UnityEngine;

/// <summary>
/// Hides a scene object once its inventory item is no longer InScene, and shows the replacement
/// object if one is set.
/// </summary>
public class SceneInventoryItem : MonoBehaviour
{
	public eInventoryItem m_ItemID;
	public GameObject m_ReplacementObject;
	private bool m_SetScene = true;	// If item's state is InScene, just make it appear, don't do sound.

	/// <summary>
	/// This check runs every frame. m_SetScene is only true on the first Update, so items already
	/// taken when the scene loads vanish without the pickup sound.
	/// </summary>
	void Update()
	{
		if(InventoryManager.GetInstance() != null)
		{
			RemoveFromScene();
		}
		m_SetScene = false;
	}

	private void RemoveFromScene()
	{
		int itemID = (int)m_ItemID;
		// The inventory list is indexed by the eInventoryItem value, so the two must line up.
		eInventoryItemState iis = InventoryManager.GetInstance().GetInventoryItemsList()[itemID].itemState;
		if(iis != eInventoryItemState.InScene)
		{
			// Show the replacement; hide the original.
			if(m_ReplacementObject != null)
				m_ReplacementObject.SetActive(true);

			this.gameObject.SetActive(false);
			
			// Play correct sound effects in game.
			if(!m_SetScene)
				InventoryManager.GetInstance().m_SFXPickUp.Play();
		}
	}
}
