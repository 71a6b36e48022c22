/// <summary>
/// Adds nothing to VerbOverrideBase; only its type sets it apart.
/// </summary>
public class VerbOverrideDo : VerbOverrideBase
{
}
