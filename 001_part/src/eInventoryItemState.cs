/// <summary>
/// Where an item is; a verb action can set InInventory directly.
/// </summary>
public enum eInventoryItemState
{
	InScene,
	InInventory,
	Used
}
