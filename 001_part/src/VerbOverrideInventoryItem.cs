/// <summary>
/// Valid only while the held inventory item is m_ItemID.
/// </summary>
public class VerbOverrideInventoryItem : VerbOverrideBase
{
	public eInventoryItem m_ItemID;

	public override bool IsValid()
	{
		return base.IsValid() && InventoryMenu.GetInstance().GetOtherItemID() == m_ItemID;
	}
}
