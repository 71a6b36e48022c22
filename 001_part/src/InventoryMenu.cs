using UnityEngine;

/// <summary>
/// The inventory panel and its items. With the InventoryItem verb the first item clicked is held
/// and used on the next one; the held item is let go when the verb changes.
/// </summary>
public class InventoryMenu : MonoBehaviour
{
	public InventoryInteraction[] m_Items;

	private static InventoryMenu m_Instance;
	private eInventoryItem m_OtherItem = eInventoryItem.None;
	private static readonly eInventoryItem[] m_PerfumeIngredients = { eInventoryItem.Civet, eInventoryItem.JasmineFlowers, eInventoryItem.Ambergris, eInventoryItem.Vodka };

	void Awake()
	{
		m_Instance = this;
	}

	public static InventoryMenu GetInstance()
	{
		return m_Instance;
	}

	void Update()
	{
		if (PlayerController.GetInstance().GetVerbState() != eVerbState.InventoryItem)
			m_OtherItem = eInventoryItem.None;
	}

	public void ClickItem(InventoryInteraction item)
	{
		if (PlayerController.GetInstance().GetVerbState() == eVerbState.InventoryItem && m_OtherItem == eInventoryItem.None)
			m_OtherItem = item.m_ItemID;
		else
			item.StartInventoryInteraction();
	}

	public eInventoryItem GetOtherItemID()
	{
		return m_OtherItem;
	}

	public string GetItemName(eInventoryItem itemID)
	{
		foreach (InventoryInteraction item in m_Items)
		{
			if (item.m_ItemID == itemID)
				return item.m_ItemName;
		}
		return itemID.ToString();
	}

	public void Hide()
	{
		m_OtherItem = eInventoryItem.None;
		gameObject.GetComponent<UIBistateInteractivePanel>().Hide();
	}

	/// <summary>
	/// The held ingredient goes into the bottle; with all four in, the bottle is perfume.
	/// </summary>
	public void MakePerfume()
	{
		int ingredient = System.Array.IndexOf(m_PerfumeIngredients, m_OtherItem);
		GameVariables.GetInstance().UpdateBool(eGameVariable.BottleWithCivet + ingredient, true);
		SetItemState(m_OtherItem, eInventoryItemState.Used);
		m_OtherItem = eInventoryItem.None;

		for (int i = 0; i < m_PerfumeIngredients.Length; i++)
		{
			if (!GameVariables.GetInstance().GetBool(eGameVariable.BottleWithCivet + i))
				return;
		}
		SetItemState(eInventoryItem.EmptyBottle, eInventoryItemState.Used);
		SetItemState(eInventoryItem.Perfume, eInventoryItemState.InInventory);
	}

	private void SetItemState(eInventoryItem item, eInventoryItemState state)
	{
		InventoryManager.GetInstance().GetInventoryItemsList()[(int)item].itemState = state;
	}
}
