/// <summary>
/// Where one inventory item is: still in its scene, carried, or used up.
/// </summary>
[System.Serializable]
public class InventoryItemData
{
	public eInventoryItemState itemState = eInventoryItemState.InScene;
}
