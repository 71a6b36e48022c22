/// <summary>
/// Adds nothing to VerbOverrideBase; it differs from the others only by type.
/// </summary>
public class VerbOverrideLook : VerbOverrideBase
{
}
