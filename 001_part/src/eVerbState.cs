/// <summary>
/// The seven player verbs, each matched by a VerbOverride subclass.
/// </summary>
public enum eVerbState
{
	Walk,
	Look,
	Do,
	Say,
	Zipper,
	TasteSmell,
	InventoryItem
}
