/// <summary>
/// Holds when the game variable, read as text, equals value.
/// </summary>
[System.Serializable]
public class VerbCondition
{
	public eGameVariable variable;
	public string value = string.Empty;
}
