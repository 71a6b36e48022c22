/// <summary>
/// Adds nothing to VerbOverrideBase; only the type name distinguishes it.
/// </summary>
public class VerbOverrideSay : VerbOverrideBase
{
}
