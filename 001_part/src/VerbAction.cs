using UnityEngine;

/// <summary>
/// One step of a verb override: set a game variable (when value is set), put an item in the
/// inventory, show a line, and send a message to the target.
/// </summary>
[System.Serializable]
public class VerbAction
{
	public string showText = string.Empty;
	public eTextSpeaker speaker;
	public GameObject target;
	public string message = string.Empty;
	public eGameVariable variable;
	public string value = string.Empty;
	public eInventoryItem item = eInventoryItem.None;
}
