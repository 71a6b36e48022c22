/// <summary>
/// Adds nothing to VerbOverrideBase; only its type tells it apart.
/// </summary>
public class VerbOverrideZipper : VerbOverrideBase
{
}
