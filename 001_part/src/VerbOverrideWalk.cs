/// <summary>
/// Adds nothing to VerbOverrideBase; the base class supplies all of its behaviour.
/// </summary>
public class VerbOverrideWalk : VerbOverrideBase
{
}
